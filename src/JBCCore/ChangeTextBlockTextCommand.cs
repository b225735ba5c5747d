/*
 * Replaces the Text of the card's current text block with the new string and puts prevVal back on
 * UnExecute; neither string is checked for null.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//This sets the text for the card
	internal class ChangeTextBlockTextCommand : ICommand
	{
		private string _Val;
		private string _PrevVal;
		private JBCCard _UiElement;

		public ChangeTextBlockTextCommand( string val, string prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextBlock.Text = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextBlock.Text = _PrevVal;
		}
	}
}
