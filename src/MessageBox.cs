/*
 * Shows an Android alert with the given text and an OK button.
 */
using Android.App;
using Android.Content;

public static class MessageBox
{
	public static int Show(Android.Content.Context cntxt ,string txt)
	{
		int result = -1;
		var builder = new AlertDialog.Builder(cntxt);
		builder.SetMessage(txt);
		builder.SetPositiveButton ("OK", (a, c) => {builder.Dispose();});
		builder.Show ();
		// Show does not wait for the tap, so this stays -1.
		return result;
	}
}
