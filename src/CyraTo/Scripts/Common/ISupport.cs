/*
 * Declares platform toasts, popups with one, two or three buttons, and the exit prompt, plus the
 * events and On methods for the user's answers.
 */
using System;

namespace CyraTo.Common
{
    /// <summary>
    /// Всплывающие сообщения, диалоги и выход из игры на стороне платформы
    /// </summary>
    public interface ISupport
    {
        event Action<string> DialogEscape;
        event Action<int, string> DialogClickBut;
        event Action<int> TryQuitApp;

        void ShowToast(int _showTime, string _message);
        /// <summary>
        /// Each overload adds one more button label to the one before.
        /// </summary>
        void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes);
        void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo);
        void ShowPopups(string _callBackParams, string _title, string _mess, string _butYes, string _butNo, string _butLaiter);
        void ShowAppTryExit(int _language);

        void OnDialogEscape(string _callBackParams);
        void OnDialogClickBut(int _butIndex, string _callBackParams);
        void OnAppTryExit(int _result);
    }
}
