/// <summary>
/// Day entry for the sign list; Parse copies the day from the static row and starts it at state 1.
/// </summary>
public class DailySignVO
{
	public int day;

	public int state;

	public DailySignStaticVO local;

	public bool isCurDay;

	public static DailySignVO Parse(DailySignStaticVO mvo)
	{
		return new DailySignVO
		{
			local = mvo,
			day = mvo.day,
			state = 1,
			isCurDay = false
		};
	}
}
