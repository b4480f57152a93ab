/// <summary>
/// Values of Goal.GetGoalStatus(); 0 is play.
/// </summary>
public class GOALSTATUS {

	public const int WORLDSTART = 0;

}
