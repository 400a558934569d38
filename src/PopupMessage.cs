/// <summary>
/// Localization keys of the popup texts (UIPopup.Open localizes them). Each key must exist in the
/// localization data.
/// </summary>
public static class PopupMessage
{
    #region Buttons
    /// <summary>
    /// Button labels follow UI_Popup_Button plus a name, with no Title or body suffix. These are
    /// const values, so assemblies that use them keep the old strings until they are rebuilt.
    /// </summary>
    public const string ButtonOk = "UI_Popup_ButtonOk";
    public const string ButtonCancel = "UI_Popup_ButtonCancel";
    public const string ButtonContinue = "UI_Popup_ButtonContinue";
    /// <summary>
    /// This is a separate key from ButtonContinue, so it needs its own localized entry.
    /// </summary>
    public const string ButtonContinueFB = "UI_Popup_ButtonContinueFB";
    public const string ButtonGo = "UI_Popup_ButtonGo";
    public const string ButtonLater = "UI_Popup_ButtonLater";
    public const string ButtonLogin = "UI_Popup_ButtonLogin";
    public const string ButtonNo = "UI_Popup_ButtonNo";
    public const string ButtonOverwrite = "UI_Popup_ButtonOverwrite";
    public const string ButtonRateMe = "UI_Popup_ButtonRateMe";
    public const string ButtonRetry = "UI_Popup_ButtonRetry";
    public const string ButtonShowMe = "UI_Popup_ButtonShowMe";
    public const string ButtonYes = "UI_Popup_ButtonYes";
    #endregion

    /// <summary>
    /// This popup has only a body key and no Title partner.
    /// </summary>
    public const string BundleErrorDesc = "UI_Popup_BundleError_Desc";
    /// <summary>
    /// Popups mostly come as a Title key plus a body key. The body suffix varies between _Desc and
    /// _Message, so each pair must be used exactly as written rather than derived from its partner.
    /// </summary>
    public const string ConnectedToFacebookTitle = "UI_Popup_ConnectedToFacebook_Title";
    public const string ConnectedToFacebookMessage = "UI_Popup_ConnectedToFacebook_Message";
    public const string ConnectionFailedTitle = "UI_Popup_ConnectionFailed_Title";
    public const string ConnectionFailedMessage = "UI_Popup_ConnectionFailed_Message";
    public const string DefeatedTitle = "UI_Popup_Defeated_Title";
    public const string DefeatedDesc = "UI_Popup_Defeated_Desc";
    public const string EncounterLevelToHighTitle = "UI_Popup_EncounterLevelToHigh_Title";
    public const string EncounterLevelToHighDesc = "UI_Popup_EncounterLevelToHigh_Desc";
    public const string EndGameTitle = "UI_Popup_EndGame_Title";
    public const string EndGameDesc = "UI_Popup_EndGame_Desc";
    public const string EventExpiredTitle = "UI_Popup_EventExpired_Title";
    public const string EventExpiredDesc = "UI_Popup_EventExpired_Desc";
    /// <summary>
    /// The FB popups all pair _Title with _Message bodies.
    /// </summary>
    public const string FBContinueConfirmationTitle = "UI_Popup_FBContinueConfirmation_Title";
    public const string FBContinueConfirmationMessage = "UI_Popup_FBContinueConfirmation_Message";
    public const string FBFileExistsTitle = "UI_Popup_FBFileExists_Title";
    public const string FBFileExistsMessage = "UI_Popup_FBFileExists_Message";
    public const string FBLoginTitle = "UI_Popup_FBLogin_Title";
    public const string FBLoginMessage = "UI_Popup_FBLogin_Message";
    public const string FBLogoutTitle = "UI_Popup_FBLogout_Title";
    public const string FBLogoutMessage = "UI_Popup_FBLogout_Message";
    public const string FBOverwriteTitle = "UI_Popup_FBOverwrite_Title";
    public const string FBOverwriteMessage = "UI_Popup_FBOverwrite_Message";
    /// <summary>
    /// The two Feature popups pair _Title with _Desc bodies.
    /// </summary>
    public const string FeatureNotActiveYetTitle = "UI_Popup_FeatureNotActiveYet_Title";
    public const string FeatureNotActiveYetDesc = "UI_Popup_FeatureNotActiveYet_Desc";
    public const string FeatureRankRequiredTitle = "UI_Popup_FeatureRankRequired_Title";
    public const string FeatureRankRequiredDesc = "UI_Popup_FeatureRankRequired_Desc";
    public const string GameServicesErrorTitle = "UI_Popup_GameServicesError_Title";
    public const string GameServicesErrorMessage = "UI_Popup_GameServicesError_Message";
    /// <summary>
    /// The purchase error has a third key for its own button label, in addition to the shared
    /// Button keys above.
    /// </summary>
    public const string IAPPurchaseErrorTitle = "UI_Popup_IAPPurchaseError_Title";
    public const string IAPPurchaseErrorMessage = "UI_Popup_IAPPurchaseError_Message";
    public const string IAPPurchaseErrorButton = "UI_Popup_IAPPurchaseError_Button";
    /// <summary>
    /// LoginFailed, ConnectionFailed and GameServicesError use _Message bodies, while NetworkError
    /// below uses _Desc.
    /// </summary>
    public const string LoginFailedTitle = "UI_Popup_LoginFailed_Title";
    public const string LoginFailedMessage = "UI_Popup_LoginFailed_Message";
    public const string MultiplayerNoMatchTitle = "UI_Popup_MultiplayerNoMatch_Title";
    public const string MultiplayerNoMatchDesc = "UI_Popup_MultiplayerNoMatch_Desc";
    public const string NetworkErrorTitle = "UI_Popup_NetworkError_Title";
    public const string NetworkErrorDesc = "UI_Popup_NetworkError_Desc";
    public const string RateMePopupTitle = "UI_Popup_RateMePopup_Title";
    public const string RateMePopupDesc = "UI_Popup_RateMePopup_Desc";
    public const string RestablishConnectionTitle = "UI_Popup_RestablishConnection_Title";
    public const string RestablishConnectionDesc = "UI_Popup_RestablishConnection_Desc";
    /// <summary>
    /// The two server popups pair _Title with _Message bodies.
    /// </summary>
    public const string ServerBusyTitle = "UI_Popup_ServerBusy_Title";
    public const string ServerBusyMessage = "UI_Popup_ServerBusy_Message";
    public const string ServerDownTitle = "UI_Popup_ServerDown_Title";
    public const string ServerDownMessage = "UI_Popup_ServerDown_Message";
    /// <summary>
    /// The two XpPack popups are separate, each a Title and Desc pair.
    /// </summary>
    public const string XpPackCappedTitle = "UI_Popup_XpPackCapped_Title";
    public const string XpPackCappedDesc = "UI_Popup_XpPackCapped_Desc";
    public const string XpPackWasteTitle = "UI_Popup_XpPackWaste_Title";
    public const string XpPackWasteDesc = "UI_Popup_XpPackWaste_Desc";
}
