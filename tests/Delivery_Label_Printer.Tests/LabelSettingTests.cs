/*
 * Drives the LabelSetting dialog as a user would, by typing into its named controls and raising
 * button clicks. It then checks what Label.GetLabel and the table adapters read back from the
 * label database in the test's own data directory. Typed measurements are stored in centimetres,
 * and the dialog's private ParseInput is called directly to check that conversion. Several tests
 * rely on the starter brand "A4" being present when the test begins, and either open it or delete
 * it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Delivery_Label_Printer.LabelsDataDataSetTableAdapters;
using Xunit;

namespace Delivery_Label_Printer.Tests
{
	public class LabelSettingTests : UiTest
	{
		private static LabelSetting Open(Guid labelGuid)
		{
			LabelSetting dialog = new LabelSetting(labelGuid);
			// Show raises the form's Load event, so the dialog has filled its fields before a test
			// types into them.
			dialog.Show();
			return dialog;
		}

		private static void Type(Form form, string name, string text)
		{
			// Setting Text raises TextChanged as typing would, which is what lets the dialog
			// re-check its fields.
			Find<Control>(form, name).Text = text;
		}

		[Fact]
		public void ALabelIsCreatedInCentimetresChangedAndDeleted()
		{
			LabelSetting dialog = Open(Guid.Empty);
			Click(Find<Button>(dialog, "btnNewLabel"));
			Type(dialog, "comBrands", "Test");
			Type(dialog, "comTypes", "Big");
			Type(dialog, "txtTopMargin", "25 mm");
			Type(dialog, "txtLeftMargin", "1 in");
			Type(dialog, "txtVerticalPitch", "7");
			Type(dialog, "txtHorizontalPitch", "10.5 cm");
			Type(dialog, "txtLabelHeight", "2.5");
			Type(dialog, "txtLabelWidth", "0.1 m");
			Type(dialog, "txtRows", "4");
			Type(dialog, "txtColumns", "2");
			Click(Find<Button>(dialog, "btnOk"));
			Assert.Equal(DialogResult.OK, dialog.DialogResult);

			Guid guid = LabelGuid("Test");
			Label label = Label.GetLabel(guid);
			Assert.Equal("Big", label.Name);
			// Every value is in centimetres: 25 mm gives 2.5, 1 in gives 2.54, 0.1 m gives 10, and
			// a bare number such as 7 is taken as centimetres.
			Assert.Equal(new float[] { 2.5f, 2.54f, 7f, 10.5f, 2.5f, 10f }, new float[] { label.TopMargin, label.LeftMargin, label.VerticalPitch, label.HorizontalPitch, label.Height, label.Width });
			Assert.Equal(new int[] { 4, 2 }, new int[] { label.Rows, label.Columns });

			dialog = Open(guid);
			Assert.Equal("10 cm", Find<TextBox>(dialog, "txtLabelWidth").Text);
			Type(dialog, "txtRows", "5");
			Click(Find<Button>(dialog, "btnApply"));
			// Apply has already saved the change, so pressing Cancel afterwards still leaves the
			// dialog result as OK.
			Click(Find<Button>(dialog, "btnCancel"));
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal(5, Label.GetLabel(guid).Rows);

			dialog = Open(guid);
			// Delete asks for one confirmation, and answering Yes removes the label, after which
			// GetLabel returns null.
			Assert.Single(AnswerMessageBox(DialogResult.Yes, () => Click(Find<Button>(dialog, "btnDelete"))));
			Assert.Null(Label.GetLabel(guid));
		}

		[Fact]
		public void WithNoLabelsAtAllATypedLabelIsSaved()
		{
			// Deleting the starter label leaves the database with no labels at all, so the dialog
			// opens with nothing to load.
			Label.GetLabel(LabelGuid("A4")).Delete();
			LabelSetting dialog = Open(Guid.Empty);
			Type(dialog, "comBrands", "Plain");
			Type(dialog, "comTypes", "Big");
			Type(dialog, "txtLabelHeight", "3");
			Type(dialog, "txtLabelWidth", "6");
			Type(dialog, "txtRows", "7");
			Type(dialog, "txtColumns", "3");
			Click(Find<Button>(dialog, "btnOk"));
			Assert.Equal(7, Label.GetLabel(LabelGuid("Plain")).Rows);

			// The last label, deleted and then saved again, comes back.
			dialog = Open(LabelGuid("Plain"));
			Assert.Single(AnswerMessageBox(DialogResult.Yes, () => Click(Find<Button>(dialog, "btnDelete"))));
			Type(dialog, "txtRows", "5");
			Click(Find<Button>(dialog, "btnOk"));
			Assert.Equal(5, Label.GetLabel(LabelGuid("Plain")).Rows);
		}

		[Fact]
		public void DeletingATypeKeepsItsBrandWhileItHasAnother()
		{
			Label label = null;
			foreach (string type in new string[] { "One", "Two" })
			{
				label = new Label();
				label.Brand = "Zeta";
				label.Name = type;
				label.Save();
			}
			// label holds the last one saved, "Two"; once it is deleted, the dialog moves to the
			// brand's remaining type rather than clearing the brand.
			LabelSetting dialog = Open(label.LabelGuid);
			Assert.Single(AnswerMessageBox(DialogResult.Yes, () => Click(Find<Button>(dialog, "btnDelete"))));
			Assert.Equal("Zeta", Find<ComboBox>(dialog, "comBrands").Text);
			Assert.Equal("One", Find<ComboBox>(dialog, "comTypes").Text);
		}

		[Theory]
		[InlineData("25mm", 2.5)]
		[InlineData("2 in", 5.08)]
		[InlineData("2'", 5.08)]
		[InlineData("3 m", 300)]
		[InlineData("1.5 ft", 45.72)]
		[InlineData("4 cm", 4)]
		[InlineData("4", 4)]
		[InlineData("four", 0)]
		public void InputIsReadAsCentimetres(string input, double centimetres)
		{
			// ParseInput returns text, which is parsed and compared to six decimal places; "2'" is
			// expected to read as 2 inches, 1.5 ft as 1.5 x 30.48 = 45.72, and text with no number
			// as 0.
			Assert.Equal(centimetres, double.Parse((string)Call(new LabelSetting(), "ParseInput", input)), 6);
		}

		[Theory]
		[InlineData("txtRows", "0")]
		[InlineData("txtLabelWidth", "-1 cm")]
		[InlineData("comTypes", "")]
		public void AnInvalidFieldKeepsOkDisabled(string field, string text)
		{
			LabelSetting dialog = Open(LabelGuid("A4"));
			// With the A4 label and four columns the form is valid, and this is checked first so
			// that the disabled buttons below come from the one bad field.
			Type(dialog, "txtColumns", "4");
			Assert.True(Find<Button>(dialog, "btnOk").Enabled);
			Type(dialog, field, text);
			Assert.False(Find<Button>(dialog, "btnOk").Enabled);
			Assert.False(Find<Button>(dialog, "btnApply").Enabled);
		}

		[Fact]
		public void SaveAddsANewLabelOnceAndThenUpdatesIt()
		{
			Label label = new Label();
			label.Brand = "Test";
			label.Name = "Small";
			label.Rows = 1;
			label.Save();
			Guid guid = label.LabelGuid;
			Assert.NotEqual(Guid.Empty, guid);
			label.Rows = 9;
			label.Save();
			Assert.Equal(guid, label.LabelGuid);
			Assert.Equal(9, Label.GetLabel(guid).Rows);
			LabelsDataDataSet data = new LabelsDataDataSet();
			new TypesTableAdapter().Fill(data.Types, "Test");
			// A single row for brand "Test" shows that the second Save updated the row rather than
			// adding another.
			Assert.Equal(1, data.Types.Rows.Count);
			new BrandsTableAdapter().Fill(data.Brands);
			// The brands come back as the starter "A4" followed by "Test", each of them once.
			Assert.Equal(new object[] { "A4", "Test" }, new object[] { data.Brands.Rows[0][0], data.Brands.Rows[1][0] });
		}
	}
}
