// Stand-in for the analytics plug-in's views.
public enum GameAnalytics_Views { MainMenu, CircutSelection, CarSelection, CircutInGame }
