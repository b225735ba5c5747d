/*
 * Holds a new and a previous Color and writes one of them to Clr of whichever text block the card
 * has as current when Execute or UnExecute runs.
 */
using System.Windows.Media;

namespace PrivaTra.JBCCore
{
	//Changes the colour of the text block
	internal class ChangeTextBlockColorCommand : ICommand
	{
		private Color _Val;
		private Color _PrevVal;
		private JBCCard _UiElement;

		public ChangeTextBlockColorCommand( Color val, Color prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextBlock.Clr = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextBlock.Clr = _PrevVal;
		}
	}
}
