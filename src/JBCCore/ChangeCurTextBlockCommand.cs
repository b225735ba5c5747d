/*
 * Records a change of the card's current text block and frame so it can be undone: Execute assigns
 * the new pair, and UnExecute puts back the pair captured at construction.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//This changes the text block
	//assigned to the text highlighted
	internal class ChangeCurTextBlockCommand : ICommand
	{
		private JBCTextBlock _Val;
		private JBCTextBlock _PrevVal;
		private JBCFrame _FVal;
		private JBCFrame _PrevFVal;
		private JBCCard _UiElement;

		/// <summary>
		/// No argument is checked here; each reference is stored as given.
		/// </summary>
		public ChangeCurTextBlockCommand( JBCTextBlock val, JBCTextBlock prevVal, JBCFrame fVal, JBCFrame prevFVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_FVal = fVal;
			_PrevFVal = prevFVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextBlock = _Val;
			_UiElement.CurFrame = _FVal;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextBlock = _PrevVal;
			_UiElement.CurFrame = _PrevFVal;
		}
	}
}
