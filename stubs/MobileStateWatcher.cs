// Stand-in for the phone plug-in that shows ads, sends analytics (Flurry) and warns of a low battery:
// here it shows nothing and sends nothing.

public class MobileStateWatcher
{
	public static void ShowAD() { }
	public static void HideAD() { }
	public static void SendFlurryStart() { }
	public static void SendFlurryEnd() { }
	public static void BatteryCheck(eSCENETYPE scene) { }
}
