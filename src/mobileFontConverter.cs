/*
 * Chooses fonts for a set of shared GUI skins once at Start by matching the exact screen size
 * against four fixed resolutions. Each resolution is checked in both orientations, so 480x800 and
 * 800x480 get the same set. The skins are assets referenced by this component, so the change
 * reaches every OnGUI call that draws with those skins. Any other size, such as 1024x768, falls
 * through to the final branch.
 */
using System;
using UnityEngine;

[Serializable]
public class mobileFontConverter : MonoBehaviour
{
	/// <summary>
	/// Font assets assigned in the Inspector; Start only copies these references, so the visible
	/// size comes from whichever asset each field holds.
	/// </summary>
	public Font chickenCounterFontXS;
	public Font chickenCounterFontS;
	public Font chickenCounterFontM;
	public Font chickenCounterFontL;

	public Font HPsmallFont;
	public Font HPextraSmallFont;
	public Font HPmedFont;
	public Font HPbigFont;

	public Font jonSansXXS;
	public Font jonSansXS;
	public Font jonSansS;
	public Font jonSansM;
	public Font jonSansL;

	public Font gishaSmall;
	public Font gishaMed;

	/// <summary>
	/// Skins changed in place. Some branches set the font of one style (label or button); others
	/// set GUISkin.font, the skin's default for styles that have no font of their own. An
	/// unassigned skin throws a NullReferenceException when Start reaches it.
	/// </summary>
	public GUISkin longButton;
	public GUISkin chickenCounterFont;
	public GUISkin stageTitle;
	public GUISkin errorGameCenter;
	public GUISkin tutorialFont;
	public GUISkin levelNumberAndScore;
	public GUISkin yearbookTextFont;
	public GUISkin yearbookMidFont;
	public GUISkin yearbookTitleFont;
	public GUISkin yearbookNameFont;
	public GUISkin rocketNameFont;
	public GUISkin rocketDescriptionFont;
	public GUISkin creditsFont;

	public GUISkin winScreenFontRight;
	public GUISkin winScreenFontCentered;

	public void Start()
	{
		// Only an exact pixel match counts: a 320x481 screen misses this tier and gets the large
		// fonts of the final branch.
		if ((Screen.width == 320 && Screen.height == 480) || (Screen.width == 480 && Screen.height == 320))
		{
			// Smallest tier: extra-small chicken counter and yearbook fonts, with gishaSmall for
			// the tutorial.
			longButton.button.font = HPsmallFont;
			longButton.label.font = HPsmallFont;
			chickenCounterFont.label.font = chickenCounterFontXS;
			stageTitle.label.font = HPsmallFont;
			errorGameCenter.label.font = HPsmallFont;
			tutorialFont.label.font = gishaSmall;
			levelNumberAndScore.label.font = HPextraSmallFont;
			yearbookTextFont.font = jonSansXS;
			yearbookMidFont.font = jonSansXXS;
			yearbookTitleFont.font = jonSansXS;
			yearbookNameFont.font = HPextraSmallFont;
			rocketNameFont.font = HPmedFont;
			rocketDescriptionFont.font = gishaSmall;
			creditsFont.font = HPsmallFont;
			winScreenFontRight.label.font = chickenCounterFontS;
			winScreenFontCentered.font = chickenCounterFontS;

			// Logs the chosen tier; the 800 and 854 branches print the same text, so the log alone
			// can't tell them apart.
			print("small resolution");
		}
		else if ((Screen.width == 800 && Screen.height == 480) || (Screen.width == 480 && Screen.height == 800))
		{
			// Differs from the 854x480 branch only in yearbookTextFont (jonSansXS) and
			// yearbookTitleFont (jonSansM).
			longButton.button.font = HPsmallFont;
			longButton.label.font = HPsmallFont;
			chickenCounterFont.label.font = chickenCounterFontS;
			stageTitle.label.font = HPmedFont;
			errorGameCenter.label.font = HPmedFont;
			tutorialFont.label.font = gishaMed;
			levelNumberAndScore.label.font = HPextraSmallFont;
			yearbookTextFont.font = jonSansXS;
			yearbookMidFont.font = jonSansM;
			yearbookTitleFont.font = jonSansM;
			yearbookNameFont.font = HPsmallFont;
			rocketNameFont.font = HPbigFont;
			rocketDescriptionFont.font = gishaSmall;
			creditsFont.font = HPsmallFont;
			winScreenFontRight.label.font = chickenCounterFontS;
			winScreenFontCentered.font = chickenCounterFontS;

			print("medium resolution");
		}
		else if ((Screen.width == 854 && Screen.height == 480) || (Screen.width == 480 && Screen.height == 854))
		{
			// Same fonts as the 800x480 branch except yearbookTextFont jonSansS and
			// yearbookTitleFont jonSansL.
			longButton.button.font = HPsmallFont;
			longButton.label.font = HPsmallFont;
			chickenCounterFont.label.font = chickenCounterFontS;
			stageTitle.label.font = HPmedFont;
			errorGameCenter.label.font = HPmedFont;
			tutorialFont.label.font = gishaMed;
			levelNumberAndScore.label.font = HPextraSmallFont;
			yearbookTextFont.font = jonSansS;
			yearbookMidFont.font = jonSansM;
			yearbookTitleFont.font = jonSansL;
			yearbookNameFont.font = HPsmallFont;
			rocketNameFont.font = HPbigFont;
			rocketDescriptionFont.font = gishaSmall;
			creditsFont.font = HPsmallFont;
			winScreenFontRight.label.font = chickenCounterFontS;
			winScreenFontCentered.font = chickenCounterFontS;

			print("medium resolution");
		}
		else if ((Screen.width == 1280 && Screen.height == 752) || (Screen.width == 752 && Screen.height == 1280))
		{
			// Differs from the final fallback only in yearbookTextFont, which is jonSansM here
			// instead of jonSansS.
			longButton.button.font = HPmedFont;
			longButton.label.font = HPmedFont;
			chickenCounterFont.label.font = chickenCounterFontM;
			stageTitle.label.font = HPmedFont;
			errorGameCenter.label.font = HPmedFont;
			tutorialFont.label.font = gishaMed;
			levelNumberAndScore.label.font = HPsmallFont;
			yearbookTextFont.font = jonSansM;
			yearbookMidFont.font = jonSansM;
			yearbookTitleFont.font = jonSansL;
			yearbookNameFont.font = HPsmallFont;
			rocketNameFont.font = HPbigFont;
			rocketDescriptionFont.font = gishaMed;
			creditsFont.font = HPmedFont;
			winScreenFontRight.label.font = chickenCounterFontL;
			winScreenFontCentered.font = chickenCounterFontL;

			print("extra large resolution");
		}
		else
		{
			// Fallback for every size not matched above, whether larger or smaller than the listed
			// ones.
			longButton.button.font = HPmedFont;
			longButton.label.font = HPmedFont;
			chickenCounterFont.label.font = chickenCounterFontM;
			stageTitle.label.font = HPmedFont;
			errorGameCenter.label.font = HPmedFont;
			tutorialFont.label.font = gishaMed;
			levelNumberAndScore.label.font = HPsmallFont;
			yearbookTextFont.font = jonSansS;
			yearbookMidFont.font = jonSansM;
			yearbookTitleFont.font = jonSansL;
			yearbookNameFont.font = HPsmallFont;
			rocketNameFont.font = HPbigFont;
			rocketDescriptionFont.font = gishaMed;
			creditsFont.font = HPmedFont;
			winScreenFontRight.label.font = chickenCounterFontL;
			winScreenFontCentered.font = chickenCounterFontL;

			print("large resolution");
		}
	}
}
