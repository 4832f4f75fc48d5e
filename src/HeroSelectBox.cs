/*
 * Drives one hero card in the market screen, showing its level and whether it is the current hero.
 * Start calls updateUI, which compares characterIndex with Config's stored index and picks the
 * selected or normal look. Clicking select resets the cards through MarketEventHandler, then marks
 * this card and saves its index.
 */
using UnityEngine;

public class HeroSelectBox : MonoBehaviour {

	public int characterIndex;
	public UnityEngine.UI.Text levelTxt;
	public UnityEngine.UI.Text selectTxt;

	public UnityEngine.UI.Button selectButton;

	public GameObject bg, bgSelected;
	// Use this for initialization
	void Start () {
		updateUI();
	}
	
	public void updateUI()
	{
		int level = Config.getSuperSaiyanLevelByIndex(characterIndex);
		levelTxt.text = "LEVEL: "+level;
		if(characterIndex == Config.getCharacterIndex())
		{
			setSelected();
		}
		else{
			setNormal();
		}
	}

	/// <summary>
	/// Only a click passes setRef as true, so that only a click saves the index to Config; updateUI
	/// just redraws.
	/// </summary>
	public void setSelected(bool setRef = false)
	{
		bg.SetActive(false);
		bgSelected.SetActive(true);
		selectTxt.text = "SELECTED";
		selectButton.interactable = false;

		if(setRef)
		{
			Config.setCharacterIndex(characterIndex);
		}
	}

	public void setNormal()
	{
		bg.SetActive(true);
		bgSelected.SetActive(false);
		selectTxt.text = "SELECT !";
		selectButton.interactable = true;
	}

	public void ClickSelect()
	{
		MarketEventHandler.instance.playShiftSound();

		// The reset runs before setSelected, so this card's selected look is applied last.
		MarketEventHandler.instance.resetHeroBox();
		setSelected(true);
	}

	public void ClickUpgrade()
	{
		MarketEventHandler.instance.playShiftSound();

		MarketEventHandler.instance.selectCharacterUpgradeBox(characterIndex);
	}
}
