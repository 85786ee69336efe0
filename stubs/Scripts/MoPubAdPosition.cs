// Stand-in for the MoPub ad plug-in's banner positions.
public enum MoPubAdPosition { TopLeft }
