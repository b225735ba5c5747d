/*
 * Records card and picture edits as command objects on two stacks so they can be undone and
 * redone. Each InsertInUnDoRedoFor… method wraps one edit, with its new and previous values and
 * the JBCCard or JBCPicture it touched, in a command. It pushes that command on the undo stack and
 * empties the redo stack. Undo pops commands, calls UnExecute and moves them to the redo stack,
 * and Redo does the reverse with Execute. After every one of these calls, the CanUndo and CanRedo
 * flags are updated and EnableDisableUndoRedoFeature is raised so listeners can refresh their undo
 * and redo controls.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.Generic;

namespace PrivaTra.JBCCore
{
    /// <summary>
    /// Derives from DependencyObject so CanUndo and CanRedo can be bound as dependency properties,
    /// and also implements INotifyPropertyChanged. Its setters raise both kinds of notice. The
    /// insert methods never call Execute on the command they create, so recording an edit does not
    /// apply it.
    /// </summary>
    public class UnDoRedo : DependencyObject, INotifyPropertyChanged
    {
        #region EVENTS

        /// <summary>
        /// Raised with a null sender and null event arguments at the end of Undo, Redo and every
        /// insert method, whether or not the flags actually changed. Handlers must read CanUndo and
        /// CanRedo themselves rather than rely on the arguments.
        /// </summary>
        public event EventHandler EnableDisableUndoRedoFeature;
        /// <summary>
        /// Raised only through notifyPropertyChanged, which the CanUndo and CanRedo setters call.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region FIELDS

        /// <summary>
        /// Both flags start false, matching the two empty stacks. AffectsRender makes a change to
        /// either flag invalidate rendering of elements that use this metadata.
        /// </summary>
        public static readonly DependencyProperty CanUndoProperty = DependencyProperty.Register("CanUndo", typeof(bool), typeof(UnDoRedo), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty CanRedoProperty = DependencyProperty.Register("CanRedo", typeof(bool), typeof(UnDoRedo), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Commands whose effect is currently in place, with the most recent edit on top. Undo
        /// takes from the top, so edits are reverted newest first.
        /// </summary>
        private Stack<ICommand> _Undocommands = new Stack<ICommand>();
        /// <summary>
        /// Commands that were undone and can be reapplied. Only Undo adds to this stack, Redo
        /// removes from it, and every insert method clears it.
        /// </summary>
        private Stack<ICommand> _Redocommands = new Stack<ICommand>();

        #endregion

        #region PROPERTIES

        public bool CanUndo
        {
            get { return (bool)GetValue(CanUndoProperty); }
            // PropertyChanged fires on every assignment through this wrapper, even when the value
            // is unchanged. A direct SetValue on CanUndoProperty would update the dependency
            // property without raising PropertyChanged.
            set { SetValue(CanUndoProperty, value); notifyPropertyChanged("CanUndo"); }
        }

        public bool CanRedo
        {
            get { return (bool)GetValue(CanRedoProperty); }
            // Same pattern as CanUndo: the dependency property is set first, then a
            // PropertyChanged notice is raised under the name "CanRedo".
            set { SetValue(CanRedoProperty, value); notifyPropertyChanged("CanRedo"); }
        }

        /// <summary>
        /// Backing field for Container; none of the undo or redo methods shown read or write it.
        /// </summary>
        Canvas _Container;
        public Canvas Container
        {
            get { return _Container; }
            set { _Container = value; }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Reapplies up to levels commands, moving each from the redo stack back onto the undo
        /// stack. If the redo stack runs out, the remaining iterations do nothing. For example,
        /// levels 5 with two redoable commands reapplies both and skips three passes. A levels
        /// value of zero or less reapplies nothing, but the flags are still rechecked and the event
        /// still fires.
        /// </summary>
        public void Redo(int levels)
        {
            for (int i = 1; i <= levels; i++)
            {
                if (_Redocommands.Count != 0)
                {
                    ICommand redoCommand = _Redocommands.Pop();
                    // Execute runs before the push, so if Execute throws, the popped command is on
                    // neither stack and the flag updates and event below are skipped.
                    redoCommand.Execute();
                    _Undocommands.Push(redoCommand);
                }
            }

            // Only clears CanRedo. Redo never adds to the redo stack, so it never needs to set
            // CanRedo to true, and CanRedo stays true while commands remain.
            if (_Redocommands.Count == 0)
                CanRedo = false;

            // Redo only ever adds to the undo stack, so CanUndo can only become true here. It is
            // set whenever the stack is non-empty, even if nothing was redone.
            if (_Undocommands.Count != 0)
                CanUndo = true;

            // The null check avoids calling the event when it has no subscribers.
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Mirror of Redo: reverts up to levels commands, newest first, and moves each onto the
        /// redo stack. For example, an undo stack of A, B, C (C on top) with levels 2 calls
        /// UnExecute on C and then B. That leaves A to undo and B, C to redo, with B on top so it
        /// is redone first.
        /// </summary>
        public void Undo(int levels)
        {
            for (int i = 1; i <= levels; i++)
            {
                if (_Undocommands.Count != 0)
                {
                    ICommand undocommand = _Undocommands.Pop();
                    // As in Redo, a throw from UnExecute leaves the popped command on neither
                    // stack and skips the flag updates and the event.
                    undocommand.UnExecute();
                    _Redocommands.Push(undocommand);
                }
            }

            // Undo only removes from the undo stack, so it can only turn CanUndo off, never on.
            if (_Undocommands.Count == 0)
                CanUndo = false;

            // The redo stack can only grow during Undo, so CanRedo can only become true here.
            if (_Redocommands.Count != 0)
                CanRedo = true;

            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Template for every insert method below: build one command, push it, clear the redo
        /// stack, set CanUndo and raise the event. Clearing the redo stack drops any undone branch.
        /// For example, with undo A, B, undoing once gives undo A and redo B; a new edit C then
        /// gives undo A, C and an empty redo stack, so B can no longer be redone. CanRedo is not
        /// written by any insert method.
        /// </summary>
        internal void InsertInUnDoRedoForChangeLayout(int number, int prevNumber, string[] values, string[] prevValues, JBCCard uiElement)
        {
            // Records the layout number and a string array for both the new and the previous
            // state, all passed to the command unchanged.
            ICommand cmd = new ChangeLayoutCommand(number, prevNumber, values, prevValues, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeBackground(int number, int prevNumber, JBCCard uiElement)
        {
            // Records only the new and previous background numbers for the card.
            ICommand cmd = new ChangeBackgroundCommand(number, prevNumber, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeCurTextBlock(JBCTextBlock val, JBCTextBlock prevVal, JBCFrame fVal, JBCFrame prevFVal, JBCCard uiElement)
        {
            // Records both the text block and the frame, new and previous, in one command so a
            // single undo step restores both.
            ICommand cmd = new ChangeCurTextBlockCommand(val, prevVal, fVal, prevFVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeTextPos(int number, int prevNumber, Point pos, Point prevPos, JBCCard uiElement)
        {
            // Pairs a number with a Point for both the new and the previous state.
            ICommand cmd = new ChangeTextPosCommand(number, prevNumber, pos, prevPos, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// From here the card insert methods share one shape: a new value, the previous value and
        /// the card, passed straight to a command of the matching type.
        /// </summary>
        internal void InsertInUnDoRedoForChangeTextBlockColor(Color val, Color prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeTextBlockColorCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeTextBlockAlign(TextAlignment val, TextAlignment prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeTextBlockAlignCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeTextBlockFont(String val, String prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeTextBlockFontCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeTextBlockSize(int val, int prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeTextBlockSizeCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeTextBlockStyle(JBCCard.TextStyle val, JBCCard.TextStyle prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeTextBlockStyleCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeTextBlockAngle(Double val, Double prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeTextBlockAngleCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeTextBlockText(String val, String prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeTextBlockTextCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Hue, saturation and the L value are recorded as three separate commands, so each is one
        /// undo step of its own.
        /// </summary>
        internal void InsertInUnDoRedoForChangeHue(Double val, Double prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeHueCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeSat(Double val, Double prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeSatCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeL(Double val, Double prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeLCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeFrameColor(Color val, Color prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeFrameColorCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangeFrameSz(int val, int prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeFrameSzCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Uses the FramePos type nested in JBCCard for both values.
        /// </summary>
        internal void InsertInUnDoRedoForChangeFramePos(JBCCard.FramePos val, JBCCard.FramePos prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeFramePosCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Takes four new edges followed by four previous edges, in left, right, top, bottom order,
        /// and passes them to the command in that same order. Unlike the card methods, the target
        /// here is a JBCPicture.
        /// </summary>
        internal void InsertInUnDoRedoForChangePictureTrim(double left, double right, double top, double bottom,
                                                           double prevLeft, double prevRight, double prevTop, double prevBottom,
                                                           JBCPicture uiElement)
        {
            ICommand cmd = new ChangePictureTrimCommand(left, right, top, bottom, prevLeft, prevRight, prevTop, prevBottom, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// The picture angle, scale, position and existence commands below also target a JBCPicture
        /// rather than the card.
        /// </summary>
        internal void InsertInUnDoRedoForChangePictureAngle(Double val, Double prevVal, JBCPicture uiElement)
        {
            ICommand cmd = new ChangePictureAngleCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangePictureScale(Double val, Double prevVal, JBCPicture uiElement)
        {
            ICommand cmd = new ChangePictureScaleCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        internal void InsertInUnDoRedoForChangePicturePos(Point pos, Point prevPos, JBCPicture uiElement)
        {
            ICommand cmd = new ChangePicturePosCommand(pos, prevPos, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }
        
        /// <summary>
        /// Records a Boolean pair for the picture, so undoing it restores the previous existence
        /// state as the command defines it.
        /// </summary>
        internal void InsertInUnDoRedoForChangePictureExists(Boolean val, Boolean prevVal, JBCPicture uiElement)
        {
            ICommand cmd = new ChangePictureExistsCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Records whole JBCPicture objects, new and previous, against the card rather than single
        /// picture properties.
        /// </summary>
        internal void InsertInUnDoRedoForChangePhoto(JBCPicture val, JBCPicture prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangePhotoCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Same shape as ChangePhoto, but it builds a ChangeLogoCommand.
        /// </summary>
        internal void InsertInUnDoRedoForChangeLogo(JBCPicture val, JBCPicture prevVal, JBCCard uiElement)
        {
            ICommand cmd = new ChangeLogoCommand(val, prevVal, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Takes one new Color but an array of previous Colors, so a single undo step can restore
        /// several earlier colors that one dialog value replaced.
        /// </summary>
        internal void InsertInUnDoRedoForChangeTextColorDlg(Color value, Color[] prevValues, JBCCard uiElement)
        {
            ICommand cmd = new ChangeTextColorDlgCommand(value, prevValues, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Same one-to-many shape as the text color dialog, but it builds a
        /// ChangeFrameColorDlgCommand.
        /// </summary>
        internal void InsertInUnDoRedoForChangeFrameColorDlg(Color value, Color[] prevValues, JBCCard uiElement)
        {
            ICommand cmd = new ChangeFrameColorDlgCommand(value, prevValues, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// The first five arguments are the new angle, shift, scale, color and image index. The
        /// five b-prefixed arguments are the matching previous values, forwarded in the same order.
        /// </summary>
        internal void InsertInUnDoRedoForChangeBgOptionsDlg(Double angle, Double shift, Double scale, Color clr, int curImg,
                                                                       Double bAngle, Double bShift, Double bScale, Color bClr, int bCurImg,
                                                                       JBCCard uiElement)
        {
            ICommand cmd = new ChangeBgOptionsDlgCommand(angle, shift, scale, clr, curImg, bAngle, bShift, bScale, bClr, bCurImg,
                                                         uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Records arrays of JBCTextBlock.Params for the new and the previous state, so the whole
        /// dialog result is one undo step.
        /// </summary>
        internal void InsertInUnDoRedoForChangeTextOptionsDlg(JBCTextBlock.Params[] value, JBCTextBlock.Params[] prevValues, JBCCard uiElement)
        {
            ICommand cmd = new ChangeTextOptionsDlgCommand(value, prevValues, uiElement);
            _Undocommands.Push(cmd);
            _Redocommands.Clear();
            CanUndo = true;
            if (EnableDisableUndoRedoFeature != null)
                EnableDisableUndoRedoFeature(null, null);
        }

        /// <summary>
        /// Raises PropertyChanged with this instance as the sender, and does nothing when there are
        /// no subscribers. Only the CanUndo and CanRedo setters call it.
        /// </summary>
        private void notifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

    }
}
