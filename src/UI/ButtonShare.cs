/*
 * The video button reappears on each enable and hides once sharing starts, which passes empty
 * share arguments.
 */
using UnityEngine;

namespace UI
{
	public class ButtonShare : MonoBehaviour {
	
		public GameObject goVideosBtn;
		void OnEnable()
		{
			goVideosBtn.SetActive(true);
		}
		public void ShowVideos()
		{
			goVideosBtn.SetActive(false);
			BillingManager.instance.DoShare(string.Empty, string.Empty);
		}
	
	}
}
