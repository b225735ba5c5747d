namespace PrivaTra.JBCCore
{
	/// <summary>
	/// One step of the undo history: Execute applies it again, UnExecute takes it back.
	/// </summary>
	internal interface ICommand
	{
		void Execute();
		void UnExecute();
	}
}
