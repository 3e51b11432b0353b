/*
 * Keeps undo and redo stacks of cell edits for a DataTable through its ColumnChanging and
 * ColumnChanged events. The changing handler holds the cell's old value, and the changed handler
 * pairs it with the new value, pushes a record on the undo stack and clears the redo stack. Undo
 * and redo pop a record, write its old or new value back into the row, and move the record to the
 * other stack. Setting SourceTable moves the handlers to the new table and clears both stacks.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MelmeTia
{
    /// <summary>
    /// Undo/redo recorder of the piping database grid's DataTable. Every cell change made while
    /// recording is logged and passed on as DataTableColumnChanged; changes made while recording is
    /// stopped are neither logged nor passed on.
    /// </summary>
    public class DataTableOriginator
    {
        public delegate void RTEventHandler(object sender, DataColumnChangeEventArgs e);

        public event RTEventHandler DataTableColumnChanged;
        public event EventHandler ModificationAdding;
        public event EventHandler ModificationAdded;

        /// <summary>
        /// One cell edit: the row and column it touched, with the values before and after.
        /// </summary>
        private class CellModification
        {
            public DataRow Row;
            public DataColumn Column;
            public object OldValue;
            public object NewValue;
        }

        private object m_owner;
        private DataTable m_sourceTable;
        private bool m_bRecording = true;
        /// <summary>
        /// True only while Replay writes a value, so that write is not logged.
        /// </summary>
        private bool m_bReplaying = false;
        /// <summary>
        /// Holds the old value between the ColumnChanging and ColumnChanged events of one edit,
        /// which come in that order.
        /// </summary>
        private object m_pendingOldValue;
        private Stack<CellModification> m_undoLog = new Stack<CellModification>();
        private Stack<CellModification> m_redoLog = new Stack<CellModification>();

        public DataTableOriginator(object owner)
        {
            m_owner = owner;
        }

        /// <summary>
        /// Copy of the table as loaded, kept by the owner after every load.
        /// </summary>
        public DataTable dtOriginalSource { get; set; }

        public DataTable SourceTable
        {
            get { return m_sourceTable; }
            set
            {
                // Unhooks the previous table so its edits no longer feed this log.
                if (m_sourceTable != null)
                {
                    m_sourceTable.ColumnChanging -= OnSourceColumnChanging;
                    m_sourceTable.ColumnChanged -= OnSourceColumnChanged;
                }
                m_sourceTable = value;
                if (m_sourceTable != null)
                {
                    m_sourceTable.ColumnChanging += OnSourceColumnChanging;
                    m_sourceTable.ColumnChanged += OnSourceColumnChanged;
                }
                // Records of the previous table point at its rows, so both stacks are dropped.
                ClearLog();
            }
        }

        public void StopRecording()
        {
            m_bRecording = false;
        }

        public void ResumeRecording()
        {
            m_bRecording = true;
        }

        public void ClearLog()
        {
            m_undoLog.Clear();
            m_redoLog.Clear();
        }

        public int ExcuteUndo(out bool stillCanUndo, out bool stillCanRedo)
        {
            // Returns 0 when a record was undone and -1 when the undo stack was empty; the out
            // flags are set either way.
            int iResult = -1;
            if (m_undoLog.Count > 0)
            {
                CellModification modification = m_undoLog.Pop();
                // The record moves to redo even when Replay skips the write for a removed row.
                Replay(modification, modification.OldValue);
                m_redoLog.Push(modification);
                iResult = 0;
            }
            stillCanUndo = m_undoLog.Count > 0;
            stillCanRedo = m_redoLog.Count > 0;
            return iResult;
        }

        public int ExcuteRedo(out bool stillCanUndo, out bool stillCanRedo)
        {
            int iResult = -1;
            if (m_redoLog.Count > 0)
            {
                CellModification modification = m_redoLog.Pop();
                Replay(modification, modification.NewValue);
                m_undoLog.Push(modification);
                iResult = 0;
            }
            stillCanUndo = m_undoLog.Count > 0;
            stillCanRedo = m_redoLog.Count > 0;
            return iResult;
        }

        // An undone or redone value is passed on as a change, so the owner keeps related rows in
        // step, but it is not logged again.
        private void Replay(CellModification modification, object value)
        {
            // A deleted or detached row cannot take the value, so the write is skipped.
            if (modification.Row.RowState == DataRowState.Detached || modification.Row.RowState == DataRowState.Deleted)
            {
                return;
            }
            m_bReplaying = true;
            try
            {
                modification.Row[modification.Column] = value;
            }
            finally
            {
                // Reset in finally so that later edits are logged again even if the assignment
                // throws.
                m_bReplaying = false;
            }
        }

        private void OnSourceColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Taken on every edit, even when recording is off.
            m_pendingOldValue = e.Row[e.Column];
        }

        private void OnSourceColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // With recording off the event is not passed on either.
            if (!m_bRecording)
            {
                return;
            }

            // Edits that leave the value equal (5 written over 5) and edits to detached rows are
            // passed on but not logged.
            if (!m_bReplaying && e.Row.RowState != DataRowState.Detached && !Equals(m_pendingOldValue, e.Row[e.Column]))
            {
                ModificationAdding?.Invoke(this, EventArgs.Empty);
                m_undoLog.Push(new CellModification { Row = e.Row, Column = e.Column, OldValue = m_pendingOldValue, NewValue = e.Row[e.Column] });
                // A new edit drops the redo history.
                m_redoLog.Clear();
                ModificationAdded?.Invoke(this, EventArgs.Empty);
            }

            DataTableColumnChanged?.Invoke(sender, e);
        }
    }
}
