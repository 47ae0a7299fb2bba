/*
 * Option menu page that runs OptionSetting's Init from Start.
 */
using UnityEngine;

public class MenuOption : OptionSetting {
	
	void Start()
	{
		Init();
	}
}
