using UnityEngine;

/// <summary>
/// Opens the menu's outside links: the feedback mail, the publisher's store page and this game's
/// store page.
/// </summary>
public static class AGameUtils
{
    public static string FeedbackMail = "mailto:feedback@example.com?subject=Feedback";
    public static string MoreAppsUrl = "market://search?q=pub:Publisher";
    public static string RateUsUrl = "market://details?id=com.example.game";

    public static void SendFeedbackMail()
    {
        Application.OpenURL(FeedbackMail);
    }
    public static void moreAppsLink()
    {
        Application.OpenURL(MoreAppsUrl);
    }
    public static void rateUsLink()
    {
        Application.OpenURL(RateUsUrl);
    }
}
