/*
 * Checks the view layer inside the shared World. The pool managers prewarm children, and pop,
 * recover and release objects through AssetPool and UIAssetPool. The player view switches
 * animation clips and states as it jumps and dies, and resets its collider. The remaining checks
 * cover small scene helpers: screen sleep, the kept object, the superman animator, the count label
 * and the tk2d coin's animator check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("World")]
public class ViewTests
{
    World m_world;

    public ViewTests(World world)
    {
        m_world = world;
    }

    [Fact]
    public void PoolsPrewarmPopRecoverAndReleaseAType()
    {
        GameObject holder = new GameObject("Pool");
        // The holder stays inactive while the fields are set, so the component's startup runs on
        // activation with its lists already filled.
        holder.SetActive(false);
        AssetLoadingManager manager = holder.AddComponent<AssetLoadingManager>();
        manager.Prefabs = new List<string> { "Player", "Balloon" };
        // One count for two prefabs. The expected counts fit a default of ten for a prefab without
        // an entry: 2 + 10 = 12 here, and 10 for the UI pool below.
        manager.InitNums = new List<int> { 2 };
        holder.SetActive(true);
        Assert.Equal(12, holder.transform.childCount);
        // Prewarmed children are parked at 9999, 9999, well off screen.
        Assert.Equal(new Vector3(9999f, 9999f, 0f), holder.transform.GetChild(0).localPosition);

        GameObject uiHolder = new GameObject("UIPool");
        uiHolder.SetActive(false);
        UIAssetLoadingManager uiManager = uiHolder.AddComponent<UIAssetLoadingManager>();
        uiManager.Prefabs = new List<string> { "HelpFragment" };
        uiManager.InitNums = new List<int>();
        uiHolder.SetActive(true);
        Assert.Equal(10, uiHolder.transform.childCount);

        GameObject player = AssetPool.Pop("Player");
        Assert.Equal("Player", player.name);
        // While the first Player is out, another Pop hands back a different object.
        Assert.NotSame(player, AssetPool.Pop("Player"));
        AssetPool.Recover(player);
        List<GameObject> popped = new List<GameObject>();
        for (int i = 0; i < 5; i++) popped.Add(AssetPool.Pop("Player"));
        // The recovered object is reused within the next five pops.
        Assert.Contains(player, popped);
        manager.ReleaseATypeAsset(AssetTypes.Player);
        // Unity finishes destroying objects at the end of a frame, and a destroyed object then
        // tests false.
        Host.RunFrame();
        Assert.False(player);
        // Releasing the Player type leaves the Balloon pool usable.
        Assert.True(AssetPool.Pop("Balloon"));

        GameObject help = UIAssetPool.Pop("HelpFragment");
        UIAssetPool.Recover(help);
        uiManager.ReleaseATypeAsset(UIAssetTypes.HelpFragment);
        Host.RunFrame();
        Assert.False(help);
    }

    [Fact]
    public void PlayerJumpsAndDiesThenRunsAgain()
    {
        PlayerView player = AssetDataManager.Instance.CreateAnIttem(AssetTypes.Player).GetComponent<PlayerView>();
        Assert.Equal(new Vector3(-1.6f, 0, 0), player.transform.localPosition);
        Assert.Equal(AssetTypes.Player, player.MyType);

        player.JumpHigh();
        Assert.Equal("BlackBoyJump", player.TK2DAnimation.CurrentClip);
        Assert.Equal("BlackBoyJump", player.MyAnimator.CurrentState);
        // The collider is moved off its rest position so the test can see it return to zero when
        // the jump ends.
        player.MyCollider.transform.localPosition = Vector3.one;
        // At 30 frames a second, 1.1 s is 33 frames, which is enough for the jump to finish.
        m_world.RunSeconds(1.1f);
        Assert.Equal("BlackBoyRuning", player.TK2DAnimation.CurrentClip);
        Assert.Equal("DoNothing", player.MyAnimator.CurrentState);
        Assert.Equal(Vector3.zero, player.MyCollider.transform.localPosition);

        player.JumpLow();
        Assert.Equal("BlackBoyJumpLow", player.MyAnimator.CurrentState);
        player.Dead();
        Assert.Equal("BlackBoyDead", player.TK2DAnimation.CurrentClip);
        // Releasing the data gives the player back to its pool.
        player.ReleaseData();
    }

    [Fact]
    public void SceneHelpersDoWhatTheySay()
    {
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.NotNull(GameManager.Instance);
        Assert.Equal(new Vector3(0, 0, -10), GameObject.Find("Camera").transform.position);
        Assert.NotNull(GameObject.Find("Kept"));
        // Only the object with DonDestroy outlives the loading scene, as World sets up.
        Assert.Null(GameObject.Find("Dropped"));

        SuperManAnimator superMan = GameObject.Find("SuperManAnimator").GetComponent<SuperManAnimator>();
        superMan.MyAnimator.SetBool("SuperManFly", true);
        superMan.SetDefault();
        Assert.False(superMan.MyAnimator.GetBool("SuperManFly"));

        GameObject count = new GameObject("Count");
        CountAnimatorEvents events = count.AddComponent<CountAnimatorEvents>();
        events.LabelNum = count.AddComponent<UILabel>();
        events.ChangeTextNum("3");
        Assert.Equal("3", events.LabelNum.text);
        events.CountOver();
        Assert.False(count.activeSelf);

        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured so the test can check the missing-animator message.
        Console.SetOut(log);
        GameObject coin = new GameObject("Coin");
        tk2dTileMapDemoCoin lonely = coin.AddComponent<tk2dTileMapDemoCoin>();
        Console.SetOut(console);
        Assert.False(lonely.enabled);
        Assert.Contains("Assign animator", log.ToString());
        GameObject other = new GameObject("Coin");
        // Inactive until the animator is assigned, so the coin's startup sees it.
        other.SetActive(false);
        tk2dTileMapDemoCoin animated = other.AddComponent<tk2dTileMapDemoCoin>();
        animated.animator = other.AddComponent<tk2dSpriteAnimator>();
        other.SetActive(true);
        Assert.True(animated.enabled);
        // After startup with an animator, the coin stays enabled and its animator is disabled.
        Assert.False(animated.animator.enabled);
    }
}
