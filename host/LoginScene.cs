// Stands in for the login scene's asset: when SceneManager initializes the scene, its login screen
// opens, with the links its prefab makes (the terms view knows its screen, the nickname field
// reports its text when editing ends).
using System;
using System.Reflection;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.UI;

namespace WelriMex.Host
{
	public class LoginScene : MonoBehaviour
	{
		const BindingFlags kField = BindingFlags.Instance | BindingFlags.NonPublic;

		void InitialiseLoginUI(Action<bool, float> taskDone)
		{
			UILogin login = (UILogin)TMonoSingleton<UIManager>.Instance.GetUI(UIType.kLogin);
			TermsView terms = (TermsView)typeof(UILogin).GetField("m_termsView", kField).GetValue(login);
			typeof(TermsView).GetField("m_uiLogin", kField).SetValue(terms, login);
			InputField nickname = (InputField)typeof(UILogin).GetField("m_inputFieldGuestNickname", kField).GetValue(login);
			nickname.onEndEdit.AddListener(login.endEditNicknameInputField);

			TMonoSingleton<UIManager>.Instance.Open(UIType.kLogin);
			taskDone(true, 1f);
		}
	}
}
