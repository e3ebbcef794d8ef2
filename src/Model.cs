namespace Game.FrameWork.Core
{
	/// <summary>
	/// Base of the data models the facade holds by name.
	/// </summary>
	public class Model
	{
		public Model()
		{
		}
	}
}
