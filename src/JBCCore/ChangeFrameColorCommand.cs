using System.Windows.Media;

namespace PrivaTra.JBCCore
{
	//This changes the colour of the
	//currently highlighted frame
	internal class ChangeFrameColorCommand : ICommand
	{
		private Color _Val;
		private Color _PrevVal;
		private JBCCard _UiElement;

		public ChangeFrameColorCommand( Color val, Color prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			// Applies to the frame current at run time, which ChangeCurTextBlockCommand sets
			// together with the block.
			_UiElement.CurFrame.Clr = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurFrame.Clr = _PrevVal;
		}
	}
}
