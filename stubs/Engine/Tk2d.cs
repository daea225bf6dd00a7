// Stand-in for 2D Toolkit (tk2d): no renderer; sprites keep the name set on them, animators the
// clip they play.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

public class tk2dBaseSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection;
    public string CurrentSpriteName = string.Empty;
    public Color color = Color.white;

    public void SetSprite(string spriteName)
    {
        // Only stores the name; tk2d looks the sprite up in its collection and rebuilds the mesh.
        CurrentSpriteName = spriteName;
    }

    public void SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
    {
        Collection = newCollection;
        CurrentSpriteName = spriteName;
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public string CurrentClip = string.Empty;
    public bool Playing;

    public void Play()
    {
        Playing = true;
    }

    public void Play(string name)
    {
        CurrentClip = name;
        Playing = true;
    }

    public void Stop()
    {
        Playing = false;
    }
}

public class tk2dSpriteFromTexture : MonoBehaviour
{
    public Texture texture;
    public int BuildCount;

    public void ForceBuild()
    {
        BuildCount++;
    }
}
