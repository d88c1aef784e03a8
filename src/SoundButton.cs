/*
 * The options button for sound: it shows the on or the off sprite, from the stored setting when it
 * starts and as MainMenu tells it afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {

	public Sprite OnSprite;
	public Sprite OffSprite;

	void Start () 
	{
		SetButtonImage (isOn ());
	}

	protected virtual bool isOn () 
	{
		return GameSettings.SoundOn;
	}

	public void SetButtonImage (bool on) 
	{
		GetComponent<Image> ().sprite = on ? OnSprite : OffSprite;
	}
}
