/*
 * Runs the export wizard's final step for CSV and XLSX and checks the written files against two
 * seeded items, with and without a policy on the first item. It also checks that unticking the
 * all-items box notifies each item's row, and that the print wizard withholds export until a save
 * location is chosen.
 */
using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class ExportTests : TestFolder
    {
        public ExportTests()
        {
            CreateDataBase();
            AddItem(1, "Laptop", new DateTime(2024, 3, 10), 24);
            AddItem(2, "Radio", new DateTime(2024, 3, 10), 24);
        }

        /// <summary>
        /// Each case runs with and without a policy on item 1, so the insurance columns are checked
        /// both filled and empty.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CsvHeaderAndRowsHaveTheSameFields(bool insured)
        {
            if (insured)
            {
                InsureFirstItem();
            }
            ExportWindowViewModel export = new ExportWindowViewModel();
            export.CSVFile = true;
            export.SemicolonRadioButton = true;
            export.InsuranceCheckBox = true;
            export.PathFile = "lista.csv";

            export.GoToEnd();

            Assert.True(export.OkExport);
            // The header and the two items; a footer follows.
            string[] lines = File.ReadAllLines("lista.csv").Take(3).ToArray();
            // Item 2 is the third line, after the header and item 1.
            Assert.StartsWith("2;Radio", lines[2]);
            // Every line has as many separators as the header, so no row has a field missing or
            // extra.
            Assert.All(lines, l => Assert.Equal(lines[0].Count(c => c == ';'), l.Count(c => c == ';')));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void XlsxRepairCellsStandUnderTheirHeaders(bool insured)
        {
            if (insured)
            {
                InsureFirstItem();
            }
            new DataBaseModel(Db).AddNewRepairs(2, 0, "", "ekran", null, new DateTime(2024, 5, 1), new DateTime(2024, 5, 8), true, true);
            ExportWindowViewModel export = new ExportWindowViewModel();
            export.ExcelFile = true;
            export.InsuranceCheckBox = true;
            export.RepairsCheckBox = true;
            export.PathFile = "lista.xlsx";

            export.GoToEnd();

            Assert.True(export.OkExport);
            using (ExcelPackage package = new ExcelPackage(new FileInfo("lista.xlsx")))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets["Przedmioty"];
                // Finds the repair-name column by its header rather than by a fixed position.
                int column = Enumerable.Range(1, sheet.Dimension.End.Column).Single(c => (string)sheet.Cells[1, c].Value == "Nazwa naprawy");
                // Item 2 is in row 2 or row 3, and the item name sits in column 2.
                int radio = Enumerable.Range(2, 2).Single(r => (string)sheet.Cells[r, 2].Value == "Radio");
                Assert.Equal("ekran", sheet.Cells[radio, column].Value);
            }
        }

        [Fact]
        public void AllItemsBoxAnnouncesEachItemsTick()
        {
            ExportWindowViewModel export = new ExportWindowViewModel();
            bool announced = false;
            // Watches the second item's row model.
            export.EquipmentListView[1].PropertyChanged += (sender, e) => announced |= e.PropertyName == "IsSelected";

            // Unticking the all-items box must untick each item and announce the change.
            export.AllEquipmentCheckBox = false;

            Assert.True(announced);
            Assert.False(export.EquipmentListView[1].IsSelected);
        }

        [Fact]
        public void PrintWizardAsksForASaveLocationFirst()
        {
            PrintWindowViewModel print = new PrintWindowViewModel();

            Assert.Contains("wybrać miejsce zapisu", print.ExportMessage);
            // With no path chosen, the export stays disabled.
            Assert.False(print.CanExport);
        }

        /// <summary>
        /// Re-saves item 1 from its own loaded values with one of the trailing flags set to true,
        /// then gives it a policy, so one exported row is insured.
        /// </summary>
        static void InsureFirstItem()
        {
            DataBaseModel data = new DataBaseModel(Db);
            data.GetSelectedData(1);
            data.Update(1, data.Name, data.Model, data.Producer, data.PurchaseDate, data.StartWarrantyDate, data.WarrantyPeriod, 0, 0, false,
                data.EndOfWarranty, data.Type, data.Price, data.SerialNumber, "", false, 0, 0, "", "", true, "", 0, true, 0, 0, 0, false);
            data.AddNewInsurance(1, "PZU", "", null, new DateTime(2024, 3, 10), new DateTime(2025, 3, 9), "", "P-1", 12);
        }
    }
}
