using UnityEngine;

/// <summary>
/// One game of the hall or the mini-game menu. A non-empty webview_url makes it a web page.
/// </summary>
public class HallRoomModel
{
    public int gameId { get; set; }
    public string name { get; set; }
    public string logo { get; set; }
    public Texture2D image { get; set; }
    public string webview_url { get; set; }
    public bool isDaemonRoom { get; set; }
}
