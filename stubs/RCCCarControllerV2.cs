// Stand-in for the third-party car controller, which can't be had here: only the flag the race
// screen sets to show or hide the controller changer buttons.
public class RCCCarControllerV2 {
	public static bool showMobileControllerChangerButtons;
}
