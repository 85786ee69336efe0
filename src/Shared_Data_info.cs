/// <summary>
/// The game's state shared across scenes: the menu's choices and the race's return.
/// </summary>
public class Shared_Data_info {
	public static Shared_Data_info Shared_Data = new Shared_Data_info();

	public int car_sel;
	public string playervehicle = "Sportscar_1";
	public int level;
	public int rateus;
}
