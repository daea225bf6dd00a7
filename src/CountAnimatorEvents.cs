/*
 * Animation event targets that set a countdown label's text and deactivate the object.
 */
using UnityEngine;

public class CountAnimatorEvents : MonoBehaviour
{
    public UILabel LabelNum;

    public void ChangeTextNum(string num)
    {
        LabelNum.text = num;
    }

    public void CountOver()
    {
        gameObject.SetActive(false);
    }
}
