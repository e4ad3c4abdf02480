/*
 * A ranking row's labels and background. On Start it copies its width from the object tagged
 * CompetitionListContent.
 */
using UnityEngine;

public class CompetitionListItem : MonoBehaviour
{
    public UILabel pos;
    public UILabel labName;
    public UILabel motor;
    public UILabel time;
    public UISprite background;

    void Start()
    {
        GameObject scrollView = GameObject.FindGameObjectWithTag("CompetitionListContent");
        GetComponent<UIWidget>().width = scrollView.GetComponent<UIWidget>().width;
    }

}
