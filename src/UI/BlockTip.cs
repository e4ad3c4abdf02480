/*
 * On Start, copies strAndroid into labTip through its conversion to string; striOS is never read,
 * whatever the platform.
 */
using UnityEngine;
using XLocalization;

namespace UI
{
	public class BlockTip : MonoBehaviour
	{

		public UILabel labTip;
        public StringHelper striOS = new StringHelper();
        public StringHelper strAndroid = new StringHelper();

		void Start ()
		{
            string strTip = strAndroid;
            labTip.text = strTip;
		}
			
	}
}
