/// <summary>
/// Base of every request and reply sent through TSend_Cmd: the service (Cmd_ID) and the job
/// (Job_ID) travel with the subclass's fields. The names differ from the services' Cmd_Id
/// constants, which the subclasses pass in from their enclosing client.
/// </summary>
public class TBase_Cmd
{
	public string Cmd_ID;
	public string Job_ID;

	public TBase_Cmd(string _cmd_id, string _job_id)
	{
		Cmd_ID = _cmd_id;
		Job_ID = _job_id;
	}
}
