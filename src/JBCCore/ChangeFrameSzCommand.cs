namespace PrivaTra.JBCCore
{
	//This changes the size of the currently
	//highlighted frame
	internal class ChangeFrameSzCommand : ICommand
	{
		private int _Val;
		private int _PrevVal;
		private JBCCard _UiElement;

		/// <summary>
		/// Sizes are whole numbers; the frame current when Execute or UnExecute runs receives them.
		/// </summary>
		public ChangeFrameSzCommand( int val, int prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurFrame.Sz = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurFrame.Sz = _PrevVal;
		}
	}
}
