using System.Collections.Generic;
namespace PDFShared.Classes._Data._Editing
{
	/// <summary>
	/// A list of editing tasks
	/// </summary>
	public class EditingTasks
	{

        #region Construction and destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public EditingTasks()
        { } // EditingTasks

        #endregion Construction and destruction

        #region Properties

        private List<EditingTask> items = new List<EditingTask>();
		/// <summary>
		/// The items
		/// </summary>
		public List<EditingTask> Items
		{
			// The list order is the order in which the tasks are kept. MoveUp and MoveDown change
			// only this order.
			get { return items; }
			// Replacing the list swaps in the caller's instance. A null value makes every method
			// below throw.
			set { items = value; }
		} // Items
		
		/// <summary>
		/// Moves the given task one child towards the top - or does nothing if already the first element
		/// </summary>
		public void MoveUp(EditingTask editingTask)
		{
			// IndexOf uses the default equality. EditingTask does not override Equals, so the
			// match is by reference.
			int index = Items.IndexOf(editingTask);
			if (index > 0)
			{
				// The item is removed first, and then inserted one slot earlier. For example,
				// moving C in [A,B,C]: index 2, remove gives [A,B], insert at 1 gives [A,C,B].
				Items.RemoveAt(index);
				index--;
				Items.Insert(index, editingTask);
			} // if
		} // MoveUp

		/// <summary>
		/// Moves the given task one child towards the bottom - or does nothing if already the last element
		/// </summary>
		public void MoveDown(EditingTask editingTask)
		{
			int index = Items.IndexOf(editingTask);
			// Removing before inserting makes index+1 the correct target. For example, moving A in
			// [A,B,C]: remove gives [B,C], insert at 1 gives [B,A,C].
			if (index < (Items.Count - 1))
			{
				Items.RemoveAt(index);
				index++;
				Items.Insert(index, editingTask);
			} // if
		} // MoveDown

		/// <summary>
		/// Removes the given task
		/// </summary>
		public void Remove(EditingTask editingTask)
		{
			// List.Remove does nothing if the task is absent, and removes only the first reference
			// if it appears more than once.
			Items.Remove(editingTask);
		} // Remove
		
		#endregion Properties
	}
} // PDFShared.Classes._Data._Editing
