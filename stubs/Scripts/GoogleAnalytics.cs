// Stand-in for the analytics plug-in: nothing is sent; a view prints one line and is recorded for the host.
public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();
    public string lastView;

    public void SendlogForView(GameAnalytics_Views view)
    {
        lastView = view.ToString();
        System.Console.WriteLine("[analytics] view " + view);
    }
}
