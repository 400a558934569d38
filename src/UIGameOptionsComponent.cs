/*
 * Options menu variant that fills in the version, account ID and last save time on open. It also
 * blocks grid input and clears the grid's connectivity controller before the base open runs, and
 * it unblocks input on close.
 */
using UnityEngine;
using Lorrorio.Unity.BuildTools;
using Lorrorio.SabersEdge.Services;

public class UIGameOptionsComponent : UIBaseOptionsComponent
{
    [HideInInspector]
    public bool IsOpened;

    public UILabel versionNumber;
    public UILabel UserIdLabel;
    [SerializeField]
    private UILabel _lastSaveLabel;

    private void OnEnable()
    {
        IsOpened = false;
    }

    //
    // Buttons
    //

    public void ContactClicked()
    {
        CustomerSupportUtil.ContactCustomerSupport();
    }

    public override void OnOpen()
    {
        IsOpened = true;

        versionNumber.text = BuildInfo.AppVersionBuildId;

		string id = ServiceLocator.Get<IAuthenticationService>().AccountID.ToString();

		// An empty account ID is shown as "---".
		if(string.IsNullOrEmpty(id))
		{
			id = "---";
		}

        UserIdLabel.text = id;
        _lastSaveLabel.text = ServiceLocator.Get<ISaveGameService>().LastSuccessfulSave.ToString();

        InGameInputs inputs = RegisterComponent.GetComponent<InGameInputs>("Grid");
        if(inputs != null)
        {
            inputs.BlockInputs(true);
        }

        GameplayManager gm = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        if(gm != null)
        {
            gm.GridManager.GridComponent.ConnectivityController.Clear(false);
        }

        base.OnOpen();
    }

    public override void OnClose()
    {
        // Close acts only once per open. A second close, such as a back press after the close
        // button, skips the sound, the save and the unblock.
        if(IsOpened)
        {
            IsOpened = false;

            base.OnClose();

            InGameInputs inputs = RegisterComponent.GetComponent<InGameInputs>("Grid");
            if(inputs != null)
            {
                inputs.BlockInputs(false);
            }
        }
    }
}
