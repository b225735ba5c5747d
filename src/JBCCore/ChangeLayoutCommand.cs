/*
 * Swaps the card's text layout number together with the text of all N_FIELDS blocks, so one undo
 * step restores both the layout and the wording. The constructor copies both arrays element by
 * element, so later edits to the caller's arrays do not change what Execute or UnExecute write.
 */
using System.Windows;

namespace PrivaTra.JBCCore
{
	//This changes the text layout and the
	//text shown in each text block
	internal class ChangeLayoutCommand : ICommand
	{
		private int _LayoutNumber;
		private int _PrevLayoutNumber;
		private JBCCard _UiElement;
		private string[] _Values = new string[ JBCCard.N_FIELDS ];
		private string[] _PrevValues = new string[ JBCCard.N_FIELDS ];

		public ChangeLayoutCommand( int number, int prevNumber, string[] values, string[] prevValues, JBCCard uiElement )
		{
			_LayoutNumber = number;
			_PrevLayoutNumber = prevNumber;
			_UiElement = uiElement;

			// values and prevValues need at least N_FIELDS entries, or the indexing throws.
			for ( int c = 0 ; c != JBCCard.N_FIELDS ; c++ )
			{
				_Values[ c ] = values[ c ];
				_PrevValues[ c ] = prevValues[ c ];
			}
		}

		// Execute
		public void Execute()
		{
			_UiElement.CurTextLayout = _LayoutNumber;

			for ( int c = 0 ; c != JBCCard.N_FIELDS ; c++ )
			{
				_UiElement.text[ c ].Text = _Values[ c ];
			}
		}

		// Un-execute
		public void UnExecute()
		{
			_UiElement.CurTextLayout = _PrevLayoutNumber;

			for ( int c = 0 ; c != JBCCard.N_FIELDS ; c++ )
			{
				_UiElement.text[ c ].Text = _PrevValues[ c ];
			}
		}
	}
}
