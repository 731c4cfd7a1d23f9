/*
 * Describes a popup with a read-only EPopupState, settable description text and a NotifyWidget
 * confirm callback.
 */
using UnityEngine;
//--------------------------------------------------

public interface IPopupInfo
{
    //====================================================
	EPopupState Type { get; }
	string PopupDesc { get; set; }
	NotifyWidget.OnConfirm Callback { get; set; }
}
