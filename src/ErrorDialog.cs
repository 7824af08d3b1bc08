using System.Collections.Generic;
using GALMEZA.Patterns;
using UnityEngine;

public class ErrorDialog : SingletonMonoBehaviour<ErrorDialog>
{
    public enum ErrorType
    {
        RewardNotReady,
    }

    static readonly Dictionary<ErrorType, string> Messages = new Dictionary<ErrorType, string>
    {
        { ErrorType.RewardNotReady, "The reward is not ready yet. Try again later." },
    };

    public string message;

    /// <summary>
    /// Opens the dialog with the text, or with the error's own message when it is null.
    /// </summary>
    public void SetError(ErrorType type, string title, string text)
    {
        message = text ?? Messages[type];
        Debug.Log("[ErrorDialog] " + (title ?? type.ToString()) + ": " + message);
    }
}
