/*
 * Drives a menu of animated panels: main menu, options, reset confirmation, credits, quit prompt,
 * sector selection and seven sector level screens. Each public handler sets a group of booleans to
 * record which screen is shown. It then starts paired transitions that dismiss the old panel and
 * bring in the new one. Update reads those booleans when Escape is pressed and calls the handler
 * that steps back one screen. Awake loads which of sectors 1 to 6 are unlocked from PlayerPrefs
 * before any handler runs, and ResetGame wipes the saved prefs and reloads the MainMenu scene.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class ButtonInvoke : MonoBehaviour
{
	/// <summary>
	/// Panels are assigned in the Inspector and driven by transition name: Forward names are used
	/// when moving deeper into the menu and Back names when returning.
	/// </summary>
	public UIPanel panelSectorSelection;
	public UIPanel panelMainMenu;
	public UIPanel panelOptionsMenu;
	public UIPanel panelReset;
	public UIPanel panelCredits;
	public UIPanel panelQuitMenu;
	/// <summary>
	/// A sector's back panel and level panel always play the same transition together, while
	/// panelSectorSelection plays the opposite one.
	/// </summary>
	public UIPanel sector_0_backPanel;
	public UIPanel sector_1_backPanel;
	public UIPanel sector_2_backPanel;
	public UIPanel sector_3_backPanel;
	public UIPanel sector_4_backPanel;
	public UIPanel sector_5_backPanel;
	public UIPanel sector_6_backPanel;
	public UIPanel sector_0_Panel;
	public UIPanel sector_1_Panel;
	public UIPanel sector_2_Panel;
	public UIPanel sector_3_Panel;
	public UIPanel sector_4_Panel;
	public UIPanel sector_5_Panel;
	public UIPanel sector_6_Panel;
	/// <summary>
	/// Covers the menu during the one-second wait in Reset, before the scene reloads.
	/// </summary>
	public UIPanel resetBlackPanel;
	/// <summary>
	/// Muted by ResetGame when the saved GameSoundMute value is 0 or missing.
	/// </summary>
	public AudioSource themaSFX;
	/// <summary>
	/// Holds the GameSoundMute value read by ResetGame; it is only compared against 0.
	/// </summary>
	private int gameSoundSavedVar;
	/// <summary>
	/// 1 when the matching SectorNIsActive key exists in PlayerPrefs, 0 otherwise; set only in
	/// Awake and read by the matching BringIn handler. Sector 0 has no such field and is never
	/// gated.
	/// </summary>
	private int sector1ActiveInt;
	private int sector2ActiveInt;
	private int sector3ActiveInt;
	private int sector4ActiveInt;
	private int sector5ActiveInt;
	private int sector6ActiveInt;
	/// <summary>
	/// Screen flags read by Update on Escape. Every handler that changes them ends up writing all
	/// thirteen, leaving at most one true; QuitMenuPanelActive leaves all of them false for 0.1 s
	/// before it raises isQuitPanelActive.
	/// </summary>
	private bool isMainMenuPanelActive;
	private bool isSectorSelectionPanelActive;
	private bool isSector_0_LevelSelectionPanelActive;
	private bool isSector_1_LevelSelectionPanelActive;
	private bool isSector_2_LevelSelectionPanelActive;
	private bool isSector_3_LevelSelectionPanelActive;
	private bool isSector_4_LevelSelectionPanelActive;
	private bool isSector_5_LevelSelectionPanelActive;
	private bool isSector_6_LevelSelectionPanelActive;
	private bool isOptionPanelActive;
	private bool isCreditsPanelActive;
	private bool isResetGameQuestionPanelActive;
	private bool isQuitPanelActive;
	
	public virtual void Awake()
	{
        // Only the presence of the key counts, not its stored value, so a key saved as 0 still
        // unlocks the sector. The result is not read again later, so a sector unlocked while this
        // scene runs stays locked here until the scene reloads.
        if(PlayerPrefs.HasKey("Sector1IsActive"))
        {
            sector1ActiveInt = 1;
        }
        else
        {
            sector1ActiveInt = 0;
        }
        if(PlayerPrefs.HasKey("Sector2IsActive"))
        {
            sector2ActiveInt = 1;
        }
        else
        {
            sector2ActiveInt = 0;
        }
        if(PlayerPrefs.HasKey("Sector3IsActive"))
        {
            sector3ActiveInt = 1;
        }
        else
        {
            sector3ActiveInt = 0;
        }
        if(PlayerPrefs.HasKey("Sector4IsActive"))
        {
            sector4ActiveInt = 1;
        }
        else
        {
            sector4ActiveInt = 0;
        }
        if(PlayerPrefs.HasKey("Sector5IsActive"))
        {
            sector5ActiveInt = 1;
        }
        else
        {
            sector5ActiveInt = 0;
        }
        if(PlayerPrefs.HasKey("Sector6IsActive"))
        {
            sector6ActiveInt = 1;
        }
        else
        {
            sector6ActiveInt = 0;
        }
	}
	
	public virtual void Start()
	{
		// Start runs after Awake, so the menu opens on the main screen with every other flag
		// cleared.
		isMainMenuPanelActive = true;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
	}
	
	public virtual void Update()
	{
        // These are separate ifs, not else-if, so a handler that raises a flag could trigger
        // another handler in the same frame. Each handler reached from here raises only a flag
        // whose check sits earlier in this list: for example, MainMenuFromOptions raises
        // isMainMenuPanelActive, which was already tested. One press therefore moves back exactly
        // one screen, and new screens must keep that order.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(isMainMenuPanelActive == true)
            {
                    // StartCoroutine_Auto runs the coroutine up to its first yield at once,
                    // clearing isMainMenuPanelActive. isQuitPanelActive is set only 0.1 s later,
                    // so the quit check below cannot close the prompt in this same frame.
                    StartCoroutine_Auto(QuitMenuPanelActive());
            }
            if(isSectorSelectionPanelActive == true)
            {
                    MainMenuPanelActive();
            }    
            if(isOptionPanelActive == true)
            {
                    MainMenuFromOptions();
            }
            if(isResetGameQuestionPanelActive == true)
            {
                    OptionsMenuFromReset();
            }
            if(isCreditsPanelActive == true)
            {
                    MainMenuFromCredits();
            }
            if(isQuitPanelActive == true)
            {
                    MainMenuFromQuit();
            }
            if(isSector_0_LevelSelectionPanelActive == true)
            {
                    sector_0_BackPanelDismiss();
            }
            if(isSector_1_LevelSelectionPanelActive == true)
            {
                    sector_1_BackPanelDismiss();
            }
            if(isSector_2_LevelSelectionPanelActive == true)
            {
                    sector_2_BackPanelDismiss();
            }
            if(isSector_3_LevelSelectionPanelActive == true)
            {
                    sector_3_BackPanelDismiss();
            }
            if(isSector_4_LevelSelectionPanelActive == true)
            {
                    sector_4_BackPanelDismiss();
            }
            if(isSector_5_LevelSelectionPanelActive == true)
            {
                    sector_5_BackPanelDismiss();
            }
            if(isSector_6_LevelSelectionPanelActive == true)
            {
                    sector_6_BackPanelDismiss();
            }
        }
	}
	
	public virtual void QuitApp()
	{
        // Application.Quit ends the running player; in the editor it has no effect.
        Application.Quit();
	}
	
	/// <summary>
	/// Sector 0 opens unconditionally, unlike sectors 1 to 6, whose BringIn handlers test their
	/// unlock field first.
	/// </summary>
	public virtual void sector_0_BackPanelBringIn()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = true;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.sector_0_backPanel.StartTransition("Bring In Forward");
        this.sector_0_Panel.StartTransition("Bring In Forward");
        this.panelSectorSelection.StartTransition("Dismiss Forward");
	}
	
	/// <summary>
	/// Reverses sector_0_BackPanelBringIn: both sector panels play Back transitions and sector
	/// selection is brought back in, becoming the next Escape target.
	/// </summary>
	public virtual void sector_0_BackPanelDismiss()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = true;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.sector_0_backPanel.StartTransition("Dismiss Back");
        this.panelSectorSelection.StartTransition("Bring In Back");
        this.sector_0_Panel.StartTransition("Dismiss Back");
	}
	
	/// <summary>
	/// A locked sector leaves the flags on sector selection, where the panels stay.
	/// </summary>
	public virtual void sector_1_BackPanelBringIn()
	{
		isMainMenuPanelActive = false;
		// Worked case: with sector1ActiveInt 0, these two lines make sector selection true and
		// sector 1 false. The next Escape then goes to the main menu, not to a dismiss of panels
		// that never came in.
		isSectorSelectionPanelActive = sector1ActiveInt != 1;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = sector1ActiveInt == 1;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        // Skipping all three transitions when locked means sector selection is not dismissed, so
        // the press has no visible effect.
        if(sector1ActiveInt == 1)
        {
            this.sector_1_backPanel.StartTransition("Bring In Forward");    
            this.sector_1_Panel.StartTransition("Bring In Forward");  
            this.panelSectorSelection.StartTransition("Dismiss Forward");  
        }
	}
	
	/// <summary>
	/// Update calls this only when isSector_1_LevelSelectionPanelActive is true, and only the
	/// unlocked path of the BringIn handler sets that flag, so no unlock check is repeated here.
	/// </summary>
	public virtual void sector_1_BackPanelDismiss()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = true;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.sector_1_backPanel.StartTransition("Dismiss Back");
        this.panelSectorSelection.StartTransition("Bring In Back");
        this.sector_1_Panel.StartTransition("Dismiss Back");
	}
	
	public virtual void sector_2_BackPanelBringIn()
	{
		isMainMenuPanelActive = false;
		// Same rule as sector 1: a locked sector keeps sector selection as the Escape target.
		isSectorSelectionPanelActive = sector2ActiveInt != 1;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = sector2ActiveInt == 1;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        // Tests the Sector2IsActive result loaded in Awake; 0 leaves every panel where it is.
        if(sector2ActiveInt == 1)
        {
            this.sector_2_backPanel.StartTransition("Bring In Forward");
            this.sector_2_Panel.StartTransition("Bring In Forward");
            this.panelSectorSelection.StartTransition("Dismiss Forward");  
        }
	}
	
	/// <summary>
	/// Same return path as the other sectors: the sector 2 panels go back and sector selection
	/// comes back in.
	/// </summary>
	public virtual void sector_2_BackPanelDismiss()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = true;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.sector_2_backPanel.StartTransition("Dismiss Back");
        this.panelSectorSelection.StartTransition("Bring In Back");
        this.sector_2_Panel.StartTransition("Dismiss Back");
	}
	
	public virtual void sector_3_BackPanelBringIn()
	{
		isMainMenuPanelActive = false;
		// Locked or not, exactly one of these two flags ends up true.
		isSectorSelectionPanelActive = sector3ActiveInt != 1;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = sector3ActiveInt == 1;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        // Starts nothing when sector3ActiveInt is 0, which is also the value when Sector3IsActive
        // has never been saved.
        if(sector3ActiveInt == 1)
        {
            this.sector_3_backPanel.StartTransition("Bring In Forward");
            this.sector_3_Panel.StartTransition("Bring In Forward");
            this.panelSectorSelection.StartTransition("Dismiss Forward");
        }
	}
	
	/// <summary>
	/// Returns from sector 3's level screen to sector selection with the Back transitions.
	/// </summary>
	public virtual void sector_3_BackPanelDismiss()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = true;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.sector_3_backPanel.StartTransition("Dismiss Back");
        this.panelSectorSelection.StartTransition("Bring In Back");
        this.sector_3_Panel.StartTransition("Dismiss Back");
	}
	
	public virtual void sector_4_BackPanelBringIn()
	{
		isMainMenuPanelActive = false;
		// Same gating as the other sectors, keyed on Sector4IsActive as read in Awake.
		isSectorSelectionPanelActive = sector4ActiveInt != 1;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = sector4ActiveInt == 1;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        if(sector4ActiveInt == 1)
        {
            this.sector_4_backPanel.StartTransition("Bring In Forward");    
            this.sector_4_Panel.StartTransition("Bring In Forward");    
            this.panelSectorSelection.StartTransition("Dismiss Forward");
        }
	}
	
	/// <summary>
	/// Mirror of sector_4_BackPanelBringIn; the flag set here makes the next Escape return to the
	/// main menu.
	/// </summary>
	public virtual void sector_4_BackPanelDismiss()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = true;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.sector_4_backPanel.StartTransition("Dismiss Back");
        this.panelSectorSelection.StartTransition("Bring In Back");
        this.sector_4_Panel.StartTransition("Dismiss Back");
	}
	
	public virtual void sector_5_BackPanelBringIn()
	{
		isMainMenuPanelActive = false;
		// Same gating as the other sectors, keyed on Sector5IsActive as read in Awake.
		isSectorSelectionPanelActive = sector5ActiveInt != 1;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = sector5ActiveInt == 1;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        if(sector5ActiveInt == 1)
        {
            this.sector_5_backPanel.StartTransition("Bring In Forward");
            this.sector_5_Panel.StartTransition("Bring In Forward");
            this.panelSectorSelection.StartTransition("Dismiss Forward");
        }
	}
	
	/// <summary>
	/// Mirror of sector_5_BackPanelBringIn, back to sector selection.
	/// </summary>
	public virtual void sector_5_BackPanelDismiss()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = true;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.sector_5_backPanel.StartTransition("Dismiss Back");
        this.panelSectorSelection.StartTransition("Bring In Back");
        this.sector_5_Panel.StartTransition("Dismiss Back");
	}
	
	public virtual void sector_6_BackPanelBringIn()
	{
		isMainMenuPanelActive = false;
		// Same gating as the other sectors, keyed on Sector6IsActive as read in Awake.
		isSectorSelectionPanelActive = sector6ActiveInt != 1;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = sector6ActiveInt == 1;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        if(sector6ActiveInt == 1)
        {   
            this.sector_6_backPanel.StartTransition("Bring In Forward");   
            this.sector_6_Panel.StartTransition("Bring In Forward"); 
            this.panelSectorSelection.StartTransition("Dismiss Forward");
        }
	}
	
	/// <summary>
	/// Mirror of sector_6_BackPanelBringIn, back to sector selection.
	/// </summary>
	public virtual void sector_6_BackPanelDismiss()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = true;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.sector_6_backPanel.StartTransition("Dismiss Back");   
        this.panelSectorSelection.StartTransition("Bring In Back");
        this.sector_6_Panel.StartTransition("Dismiss Back");
	}
	
	public virtual void ResetGame()
	{
        // Must come before DeleteAll, which would erase this key. PlayerPrefs.GetInt returns 0 for
        // a missing key, so both a stored 0 and no key mute themaSFX.
        gameSoundSavedVar = PlayerPrefs.GetInt("GameSoundMute");
        if(gameSoundSavedVar == 0)
        {  
            themaSFX.mute = true;
        }
        // The black panel stays over the menu for the Reset coroutine's one-second wait.
        this.resetBlackPanel.StartTransition("Bring In Forward");
        // Wipes every saved key, including all SectorNIsActive keys and level scores, so after the
        // reload Awake finds sectors 1 to 6 locked. Level1_Unlock = 1 is the only key this method
        // writes back.
        PlayerPrefs.DeleteAll();   
        PlayerPrefs.SetInt("Level1_Unlock",1);
        // The reload is left to the coroutine so that the mute and the black transition take
        // effect first. The screen flags are not touched because the scene is about to be
        // reloaded.
        StartCoroutine_Auto(Reset());
	}
	
	/// <summary>
	/// Main menu to sector selection; Escape reverses it through MainMenuPanelActive.
	/// </summary>
	public virtual void SectorSelectionPanelActive()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = true;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.panelSectorSelection.StartTransition("Bring In Forward");
        this.panelMainMenu.StartTransition("Dismiss Forward");
	}
	
	/// <summary>
	/// Main menu to options; Escape reverses it through MainMenuFromOptions.
	/// </summary>
	public virtual void OptionsPanelActive()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = true;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.panelOptionsMenu.StartTransition("Bring In Forward");
        this.panelMainMenu.StartTransition("Dismiss Forward");
	}
	
	/// <summary>
	/// Options to the reset confirmation, two levels below the main menu, so Escape from here leads
	/// to options, not to the main menu.
	/// </summary>
	public virtual void ResetPanelActive()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = true;
		isQuitPanelActive = false;
        this.panelReset.StartTransition("Bring In Forward");
        this.panelOptionsMenu.StartTransition("Dismiss Forward");
	}
	
	/// <summary>
	/// Main menu to credits; Escape reverses it through MainMenuFromCredits.
	/// </summary>
	public virtual void PanelCreditsActive()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = true;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.panelCredits.StartTransition("Bring In Forward");
        this.panelMainMenu.StartTransition("Dismiss Forward");
	}
	
	/// <summary>
	/// Assumes sector selection is the screen shown, since panelSectorSelection is the only panel
	/// it dismisses.
	/// </summary>
	public virtual void MainMenuPanelActive()
	{
		isMainMenuPanelActive = true;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.panelSectorSelection.StartTransition("Dismiss Back");
        this.panelMainMenu.StartTransition("Bring In Back");
	}
	
	/// <summary>
	/// Assumes options is the screen shown, since panelOptionsMenu is the only panel it dismisses.
	/// </summary>
	public virtual void MainMenuFromOptions()
	{
		isMainMenuPanelActive = true;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.panelOptionsMenu.StartTransition("Dismiss Back"); 
        this.panelMainMenu.StartTransition("Bring In Back");
	}
	
	/// <summary>
	/// Assumes credits is the screen shown, since panelCredits is the only panel it dismisses.
	/// </summary>
	public virtual void MainMenuFromCredits()
	{
		isMainMenuPanelActive = true;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.panelCredits.StartTransition("Dismiss Back");
        this.panelMainMenu.StartTransition("Bring In Back");
	}
	
	/// <summary>
	/// Reset confirmation back to options; isOptionPanelActive is raised so that the next Escape
	/// goes on to the main menu.
	/// </summary>
	public virtual void OptionsMenuFromReset()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = true;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.panelReset.StartTransition("Dismiss Back");
        this.panelOptionsMenu.StartTransition("Bring In Back");
	}
	
	/// <summary>
	/// Unlike the other screen handlers, this one is a coroutine and must be started with
	/// StartCoroutine; a direct call only creates the enumerator and runs none of its body.
	/// </summary>
	public virtual IEnumerator QuitMenuPanelActive()
	{
		isMainMenuPanelActive = false;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
        this.panelQuitMenu.StartTransition("Bring In Forward");
        this.panelMainMenu.StartTransition("Dismiss Forward");
		// During this 0.1 s no flag is true, so an Escape press inside that window matches no
		// check in Update and is ignored.
		yield return new WaitForSeconds(0.1f);
		isQuitPanelActive = true;
	}
	
	/// <summary>
	/// Quit prompt back to the main menu; it assumes the quit panel is shown, since that is the
	/// only panel it dismisses.
	/// </summary>
	public virtual void MainMenuFromQuit()
	{
		isMainMenuPanelActive = true;
		isSectorSelectionPanelActive = false;
		isSector_0_LevelSelectionPanelActive = false;
		isSector_1_LevelSelectionPanelActive = false;
		isSector_2_LevelSelectionPanelActive = false;
		isSector_3_LevelSelectionPanelActive = false;
		isSector_4_LevelSelectionPanelActive = false;
		isSector_5_LevelSelectionPanelActive = false;
		isSector_6_LevelSelectionPanelActive = false;
		isOptionPanelActive = false;
		isCreditsPanelActive = false;
		isResetGameQuestionPanelActive = false;
		isQuitPanelActive = false;
        this.panelQuitMenu.StartTransition("Dismiss Back");
        this.panelMainMenu.StartTransition("Bring In Back");
	}
	
	/// <summary>
	/// Started by ResetGame. The one-second wait gives resetBlackPanel time for its transition
	/// before Application.LoadLevel replaces the current scene with MainMenu.
	/// </summary>
	public virtual IEnumerator Reset()
	{
		yield return new WaitForSeconds(1f);
        Application.LoadLevel("MainMenu");
	}
	
	public virtual void Main()
	{
	}
}
