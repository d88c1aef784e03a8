/*
 * The options button for vibration, drawn like the sound button from the vibration setting.
 */
public class VibrationButton : SoundButton {

	protected override bool isOn () 
	{
		return GameSettings.VibrationOn;
	}
}
