/// <summary>
/// One race as the menu hands it to the race scene: type, track, laps and, for each car, its id,
/// speed factor and grid offset.
/// </summary>
[System.Serializable]
public class Challenge
{
	public int game_type;
	public int track_id;
	public int GameLaps;
	public int CarCount;
	public int[] car_id;
	public float[] car_speed;
	public int[] car_grid;
	public float attack_time;
}
