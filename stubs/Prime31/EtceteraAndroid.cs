// Stands in for the plug-in's EtceteraAndroid device dialogs: no device here, each prints what it would show.
using UnityEngine;

public static class EtceteraAndroid
{
	public static void openReviewPageInPlayStore(bool otherStore)
	{
		Debug.Log("Device: would open the store's review page for this app");
	}

	public static void resetAskForReview()
	{
		Debug.Log("Device: ask-for-review state reset");
	}

	public static void askForReviewNow(string title, string message, bool isCustomLayout)
	{
		Debug.Log("Device: would ask for a review: " + title + " / " + message);
	}

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Debug.Log("Device: would open an e-mail to '" + toAddress + "', subject '" + subject + "' (html: " + isHTML + "):\n" + text);
	}

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML, string attachmentFilePath)
	{
		showEmailComposer(toAddress, subject, text, isHTML);
		Debug.Log("Device: with the attachment " + attachmentFilePath);
	}
}
