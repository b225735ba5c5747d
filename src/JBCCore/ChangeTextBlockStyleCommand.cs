/*
 * Execute sets FntStyle of the card's current text block to the given JBCCard.TextStyle and
 * UnExecute restores prevVal; the block is fetched from CurTextBlock on every call, not kept.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//This changes the font style
	//eg. italic, bold
	internal class ChangeTextBlockStyleCommand : ICommand
	{
		private JBCCard.TextStyle _Val;
		private JBCCard.TextStyle _PrevVal;
		private JBCCard _UiElement;

		public ChangeTextBlockStyleCommand( JBCCard.TextStyle val, JBCCard.TextStyle prevVal, JBCCard uiElement )
		{
			_Val = val;
			_PrevVal = prevVal;
			_UiElement = uiElement;
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextBlock.FntStyle = _Val;
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextBlock.FntStyle = _PrevVal;
		}
	}
}
