/// <summary>
/// Box entry; Parse takes the day from the static row and sets state 1.
/// </summary>
public class SignCountVO
{
	public int day;

	public int state;

	public SignCountStaticVO local;

	public static SignCountVO Parse(SignCountStaticVO mvo)
	{
		return new SignCountVO
		{
			local = mvo,
			day = mvo.day,
			state = 1
		};
	}
}
