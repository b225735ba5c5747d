/*
 * Stores a new and a previous JBCCard.FramePos and writes one or the other to the Pos of the
 * card's current frame on Execute or UnExecute.
 */
namespace PrivaTra.JBCCore
{
	//This changes the position of
	//the highlighted frame
	internal class ChangeFramePosCommand : ICommand
	{
		private JBCCard.FramePos _Val;
		private JBCCard.FramePos _PrevVal;
		private JBCCard _UiElement;

		public ChangeFramePosCommand( JBCCard.FramePos val, JBCCard.FramePos prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurFrame.Pos = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurFrame.Pos = _PrevVal;
		}
	}
}
