/// <summary>
/// Names two control modes with explicit values 1 and 2, so the default value 0 matches neither.
/// </summary>
public enum ControlMode {
	simple = 1,
	touch = 2,
}
