/*
 * Drives a ListNavigator on a real, shown form through its child controls, which are found by
 * name. The tests check the position, the "n of m" text and which buttons are enabled. The
 * constructor binds a text box to the Name of three people, accepts the rows so nothing starts out
 * pending, then shows the form and pumps messages so binding is live before a test runs. Position
 * is read from the form's BindingContext for the same list the navigator uses, so it reflects the
 * navigator's moves.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZALNOMEX.AppFramework.Winforms;

#pragma warning disable 618 // ListNavigator is marked obsolete in favour of BindingNavigator.

namespace ZALNOMEX.AppFramework.Tests
{
	/// <summary>A ListNavigator on a shown form, bound to a list of three people.</summary>
	public sealed class ListNavigatorTests : IDisposable
	{
		private Form m_Form = new Form();
		private TextBox m_Name = new TextBox();
		private ListNavigator m_Navigator = new ListNavigator();
		private PersonCollection m_People = new PersonCollection();

		public ListNavigatorTests()
		{
			m_People.Add(1, "Anna");
			m_People.Add(2, "Bob");
			m_People.Add(3, "Carl");
			// AcceptChanges leaves no pending changes, and the tests expect Save and Cancel to
			// start disabled.
			m_People.Table.AcceptChanges();
			m_Name.DataBindings.Add("Text", m_People, "Name");
			m_Form.Controls.Add(m_Name);
			m_Form.Controls.Add(m_Navigator);
			m_Navigator.List = m_People;
			m_Form.Show();
			// Pumping messages lets showing and binding finish before the first assert.
			Application.DoEvents();
		}

		public void Dispose()
		{
			m_Form.Dispose();
		}

		private Control Part(string name)
		{
			return m_Navigator.Controls[name];
		}

		private void Click(string button)
		{
			((Button)Part(button)).PerformClick();
		}

		private int Position
		{
			get { return m_Form.BindingContext[m_People].Position; }
		}

		private string Shown
		{
			get { return Part("ctlPosition").Text + " " + Part("lblItemCount").Text; }
		}

		private void TypePosition(string text)
		{
			Part("ctlPosition").Text = text;
			// OnKeyDown is protected, so it is invoked by reflection with Return to act like Enter
			// after typing; the box is one-based, so "3" moves to index 2.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(Part("ctlPosition"), new object[] { new KeyEventArgs(Keys.Return) });
		}

		/// <summary>
		/// Returns one digit per button in the order given, 1 for enabled; on the first of three
		/// rows, First, Previous, Next and Last give "0011".
		/// </summary>
		private string Enabled(params string[] buttons)
		{
			string enabled = string.Empty;
			foreach (string button in buttons)
			{
				enabled += Part(button).Enabled ? "1" : "0";
			}
			return enabled;
		}

		/// <summary>.NET's CurrencyManager begins an edit on each item that becomes current;
		/// Mono's does so only for the first, so the tests do it for the others.</summary>
		private Person BeginEditOfCurrent()
		{
			// Position indexes m_People directly, so this is the item the navigator shows.
			Person person = (Person)m_People[this.Position];
			((IEditableObject)person).BeginEdit();
			return person;
		}

		[Fact]
		public void NavigatorMovesAddsSavesAndCancels()
		{
			foreach (string button in new[] { "btnFirst", "btnPrevious", "btnNext", "btnLast", "btnNew" })
			{
				Assert.NotNull(((Button)Part(button)).Image);
			}
			Assert.Equal("1 of 3", Shown);
			Assert.Equal("0011", Enabled("btnFirst", "btnPrevious", "btnNext", "btnLast"));
			Assert.Equal("00", Enabled("btnSave", "btnCancel"));

			Click("btnNext");
			Assert.Equal(1, Position);
			Assert.Equal("Bob", m_Name.Text);
			Click("btnLast");
			Assert.Equal("3 of 3", Shown);
			Assert.Equal("1100", Enabled("btnFirst", "btnPrevious", "btnNext", "btnLast"));
			Click("btnPrevious");
			Assert.Equal(1, Position);
			Click("btnFirst");
			Assert.Equal("1 of 3", Shown);
			TypePosition("3");
			Assert.Equal(2, Position);

			// New adds a fourth item and moves to it, so the text reads "4 of 4".
			Click("btnNew");
			Assert.Equal(4, m_People.Count);
			Assert.Equal("4 of 4", Shown);
			Assert.Equal("11", Enabled("btnSave", "btnCancel"));
			Person added = BeginEditOfCurrent();
			added.Id = 4;
			added.Name = "Dora";
			// Save commits the new item, after which the table holds four rows with Dora at index
			// 3.
			Click("btnSave");
			Assert.Equal("00", Enabled("btnSave", "btnCancel"));
			Assert.Equal(4, m_People.Table.Rows.Count);
			Assert.Equal("Dora", m_People.Table.Rows[3]["Name"]);

			Click("btnNew");
			BeginEditOfCurrent();
			// Cancel on an unsaved new item removes it, so both counts stay at 4.
			Click("btnCancel");
			Assert.Equal("00", Enabled("btnSave", "btnCancel"));
			Assert.Equal(4, m_People.Count);
			Assert.Equal(4, m_People.Table.Rows.Count);
		}

		[Fact]
		public void CancelRestoresTheCurrentEntryAndAnyChangeEnablesSaveAndCancel()
		{
			Person anna = BeginEditOfCurrent();
			anna.Name = "Ann";
			Assert.Equal("11", Enabled("btnSave", "btnCancel"));

			Click("btnCancel");

			Assert.Equal("Anna", anna.Name);
			Assert.Equal("00", Enabled("btnSave", "btnCancel"));
		}

		[Fact]
		public void NewAndDeleteFollowAllowNewAllowDeleteAndTheList()
		{
			// By default New is enabled and Delete is not.
			Assert.Equal("10", Enabled("btnNew", "btnDelete"));
			m_Navigator.AllowDelete = true;
			m_Navigator.AllowNew = false;
			Assert.Equal("01", Enabled("btnNew", "btnDelete"));

			// Delete follows the list's AllowRemove: it goes off even though the navigator's
			// AllowDelete is still true.
			m_People.AllowNew = true;
			m_People.AllowRemove = false;
			m_Navigator.AllowNew = true;
			Assert.Equal("10", Enabled("btnNew", "btnDelete"));

			// New needs AllowNew on both the navigator and the list; either one false disables it.
			m_People.AllowNew = false;
			m_Navigator.AllowNew = true;
			Assert.Equal("0", Enabled("btnNew"));

			// A fresh list enables New again, and switching back disables it, so the state is read
			// from whatever list is current.
			m_Navigator.List = new PersonCollection();
			Assert.Equal("1", Enabled("btnNew"));
			m_Navigator.List = m_People;
			Assert.Equal("0", Enabled("btnNew"));
		}

		[Fact]
		public void PositionBoxIgnoresTextThatIsNotANumber()
		{
			Click("btnNext");

			// Text that is not a number leaves the position where it was, at index 1.
			TypePosition("two");

			Assert.Equal(1, Position);
		}
	}
}
