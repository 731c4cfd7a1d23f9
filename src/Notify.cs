/*
 * Delegate types for game-state notices (GameManager → UiGamemain) and widget callbacks.
 */
public static class Notify
{
	public delegate void OnChangeOneParamInt(int Value);
	public delegate void OnChangeTwoParamInt(int Value, int Type);
	public delegate void OnChangeTwoParamIntFloat(int Type, float Value);
}

public static class NotifyWidget
{
	public delegate void OnChangeIndex();
	public delegate void OnClickedAction(bool isClose);
	public delegate void OnConfirm(bool bConfirm);
}
