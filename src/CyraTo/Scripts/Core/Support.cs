/*
 * Front end over one ISupport client: toast and popup calls are passed straight through, and the
 * constructor subscribes to the client's dialog and exit events. The client and the exit flag are
 * static, so every Support instance shares the most recently constructed client.
 */
using UnityEngine;
using CyraTo.Common;

namespace CyraTo.Core {
public class Support
{
	private static ISupport mc_client;
    private static bool m_isFinish = false;
    
    public Support (ISupport _isupport) {
		mc_client = _isupport;
		mc_client.DialogEscape += OnDialogEscape;
		mc_client.DialogClickBut += OnDialogClickBut;
		mc_client.TryQuitApp += OnAppTryExit;
    }

    public void ShowToast(int _showTime, string _message) {
		mc_client.ShowToast(_showTime, _message);
	}

	public void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes) {
		mc_client.ShowPopups(_callBackParams, _title, _mess, _butYes);
	}

	public void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo) {
		mc_client.ShowPopups(_callBackParams, _title, _mess, _butYes, _butNo);
	}

	public void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo, string _butLaiter) {
		mc_client.ShowPopups(_callBackParams, _title, _mess, _butYes, _butNo, _butLaiter);
	}

    public void ShowAppTryExit() {
		// m_isFinish stays true until OnAppTryExit runs, so repeated requests open only one exit
		// dialog.
		if(!m_isFinish) {
			Debug.Log("=====tryExit===========");
			m_isFinish = true;
			mc_client.ShowAppTryExit((int)Application.systemLanguage);
		}
    }

	// Popup closed without pressing a button
	public void OnDialogEscape(string _callBackParams) {
		Debug.Log("OnDialogEscape___"+_callBackParams);
	}

	// Pressed Dialog button 
	public void OnDialogClickBut(int _butIndex, string _callBackParams) {
		Debug.Log("OnDialogClickBut___"+_butIndex+"___"+_callBackParams);
	}

	// Callback from exit dialog (_result=0-exit)
	public void OnAppTryExit(int _result) {
		Debug.Log("OnTryQuitApp___"+_result);

		// Cleared before the check so that any result other than 0 lets the dialog be shown again.
		m_isFinish = false;

		if(_result == 0) {
			YManager.AppExit();
		}
	}
}
}
