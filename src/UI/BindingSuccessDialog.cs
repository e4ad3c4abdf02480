/*
 * After a binding succeeds, hides all login panels and starts the client login.
 */
using Client;
using UnityEngine;

namespace UI
{
	public class BindingSuccessDialog : MonoBehaviour
	{
		public void Login()
		{
			AccountLoginController.instance.SetAllDisable();
			ClientLogin.instance.Login();
		}
	}
}
