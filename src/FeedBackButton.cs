/*
 * Start and the click handler are both empty, so clicking the attached object does nothing.
 */
using UnityEngine;

public class FeedBackButton : MonoBehaviour
{

	void Start ()
	{
	
	}
	void OnClick()
	{
	}

}
