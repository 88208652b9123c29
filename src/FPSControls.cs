using UnityEngine;

public class FPSControls : MonoBehaviour {
		// The variable for determining with which input method you are working with
    public enum FPSControlsTypes {PC, Mobile};
    // Global Variables
    public static FPSControls myScript;   // To easily access this script
    
    // Variables for Device Control Methods
    public GameObject Joystick_Move;      // Virtual joystick GameObject
	  public GameObject TouchPad_Turn;		// The TouchPad GameObject
	
    // Button Event Variables (Reference components for animations and such)  
    [HideInInspector] public bool Is_Aim = false;
    [HideInInspector] public bool Is_ThrowGrenade = false;
    [HideInInspector] public bool Is_GunChangeR = false;
    [HideInInspector] public bool Is_GunChangeL = false;
    [HideInInspector] public bool Is_Crouch = false;
    [HideInInspector] public bool Is_Jump = false;
    [HideInInspector] public bool Is_Reload = false;

    // Input Type Variables
    public FPSControlsTypes FPSControlsType;    
    // Use this for initialization
    void Awake () {
    // Runs before any Start, so other scripts can read myScript from their own Start. With several
    // instances, the last one to wake wins.
    myScript = this;   // Setting script to access by myScript
}
    // Use this for initialization
    void Start () {
    	// Setting default Control Type to Mobile
        FPSControlsType = FPSControlsTypes.Mobile;
        // Start overrides any type chosen in the Inspector. Check_ControlsType must run afterwards
        // to switch to PC.
        Joystick_Move.GetComponent<UnityEngine.UI.Image>().enabled = true;  // Setting Mobile Joyatick UI to enabled
    }
    // Update is called once per frame
    void Update () {
    }
    // Method for determining input type
    public void Check_ControlsType () {
        // Start of if
    	  if (Application.platform != RuntimePlatform.WindowsEditor) {   // Checking if currently on PC 
    	      // Every platform other than the Windows editor counts as mobile, including desktop
    	      // builds.
    	      FPSControlsType = FPSControlsTypes.Mobile;		// If not... assume you are on Mobile
    	      Joystick_Move.GetComponent<UnityEngine.UI.Image>().enabled = true;  // Enabling Mobile Joystick UI
    	  }
    	
    	  // Start of Else
        else {
            FPSControlsType = FPSControlsTypes.PC;      // If on PC... set PC control type
            // Hides the joystick by setting alpha to 0 while keeping its colour channels and
            // leaving the Image enabled.
            Joystick_Move.GetComponent<UnityEngine.UI.Image>().color = new Color(Joystick_Move.GetComponent<UnityEngine.UI.Image>().color.r,Joystick_Move.GetComponent<UnityEngine.UI.Image>().color.g,Joystick_Move.GetComponent<UnityEngine.UI.Image>().color.b,0);	// Hiding Mobile Joystick UI
        }
    }

    // Called for GUI events
    void OnGUI () {
    }
    
    // Button Events
    public void BtnAct_Aim () {
        // Toggle: each press flips the state.
        if (Is_Aim) {   // Checking to see if pressed
            Is_Aim = false; // Turn off Animation
        }
        else {
            Is_Aim = true;  // Turn on Animation
        }
    }
    /// <summary>
    /// One-shot flag: this class only sets it true and never clears it.
    /// </summary>
    public void BtnAct_ThrowGrenade () {
        Is_ThrowGrenade = true; // Start Animation
    }
    public void BtnAct_GunChangeR () {
        Is_GunChangeR = true;   // Start Animation
    }
    public void BtnAct_GunChangeL () {
        Is_GunChangeL = true;   // Start Animation
    }
       
    public void BtnAct_Crouch () {
        if (Is_Crouch) {    // Checking to see if pressed
            Is_Crouch = false;  // Turn off Animation
        }
        else {
            Is_Crouch = true;   // Turn on Animation
        }
    }

    public void BtnAct_Reload () {
        Is_Reload = true;   // Start Animation
    }
    public void BtnAct_Jump () {
          // Jump toggles on each press, unlike Reload, which only sets its flag.
          if (Is_Jump) {    // Checking to see if pressed
            Is_Jump = false;    // Turn off Animation    
        }
        else {
            Is_Jump = true;     // Turn on Animation
        }
    }
}
