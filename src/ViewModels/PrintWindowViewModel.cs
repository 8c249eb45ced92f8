/*
 * Runs a wizard window that loads equipment items from the Data.db database, lets the user tick
 * items, pick one of two PDF layouts and a save path, and then writes the PDF with iTextSharp. The
 * shared state is the tab selection and visibility flags, the layout choice, PathFile and each
 * item's IsSelected tick. ExportMessage reads that state on every access and, as a side effect,
 * sets CanExport, CantExport and ExportToFile. The tab methods reveal the steps in order:
 * GoToSelectExport, then GoToPathExport (where ChosePathExport fills PathFile), then GoToEnd.
 * GoToEnd calls printOnePerPage or printAllOnOnePage and turns the boolean result into OkExport or
 * FailExport. Exceptions caught in the export and file-opening methods are passed to TryProblems
 * with a code instead of reaching the caller.
 */
using Caliburn.Micro;
using System;
using System.IO;
using System.Windows;
using PilnujGwarancji.Model;
using PilnujGwarancji.Classes;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Input;
using System.Diagnostics;

namespace PilnujGwarancji.ViewModels
{
    /// <summary>
    /// Okno do podglądu drukowania danych do pliku pdf
    /// </summary>
    class PrintWindowViewModel : Screen
    {
        #region ListView
        /// <summary>
        /// Lista kolekcji na ekran danych do drukowania
        /// </summary>
        public BindableCollection<EquipmentModel> EquipmentListView { get; set; } = new BindableCollection<EquipmentModel>();
        #endregion

        #region Konstruktor
        /// <summary>
        /// Konstruktor wczytujący listę przedmiotów z bazy danych, zaznaczający je wszystkie
        /// oraz ustawiający TabControl na pierwszy element
        /// </summary>
        public PrintWindowViewModel()
        {
            // The Start tab is selected first, so the wizard always opens on its first step.
            StartTabItemSelected = true;
            // The connection string points at the Data.db file next to the program. The same
            // string is repeated wherever the database is opened in this class.
            DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
            // Replaces the empty collection created by the property initializer with the items
            // loaded from the database.
            EquipmentListView = dataBaseModel.EquipmentModelAllList();
            // Must run after the list is loaded, because the setter walks EquipmentListView and
            // ticks every item present at that moment. On an empty list it ticks nothing but still
            // refreshes ExportMessage.
            AllEquipmentCheckBox = true;
        }
        #endregion

        #region Tworzenie pliku PDF
        /// <summary>
        /// Tworzy i zapisuje w pliku o ścieżce PathFile przedmioty w formacie PDF na jednej stronie
        /// </summary>
        /// <returns>True jeżeli udało się zapisać plik</returns>
        public bool printAllOnOnePage()
        {
            // N is the column count. It must match the ten entries in widths so that the title
            // cell spans exactly one full row.
            int N = 10;
            try
            {
                // Rotate turns A4 into landscape, roughly 842 by 595 points. The 60-point bottom
                // margin leaves a strip below the table for the footer text and logo drawn at
                // absolute positions further down.
                using (Document document = new Document(iTextSharp.text.PageSize.A4.Rotate(), 20, 20, 20, 60))
                {
                    // FileMode.Create overwrites any existing file at PathFile. An empty or
                    // invalid path throws here and is caught below as a failure.
                    using (PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(PathFile, FileMode.Create)))
                    {
                        // The document must be opened before any content is added. The
                        // direct-content drawing later in this method also needs an open document.
                        document.Open();
                        //definicja czcionki
                        float[] widths = new float[] { 2f, 5f, 5f, 5f, 4f, 4f, 4f, 3f, 5f, 5f };
                        // The ten relative widths sum to 42, so each column gets its share of the
                        // table width. For example, Numer gets 2/42 of 800 points, about 38
                        // points.
                        PdfPTable table = new PdfPTable(widths);
                        // ISO-8859-2 is the Central European encoding, so Polish letters such as
                        // ą, ę and ż in headers and data can be shown with the built-in Times
                        // Roman font.
                        BaseFont font = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, "iso-8859-2", true);
                        // fontHeader and fontFooter share the same base font. Only their BaseFont
                        // is used for the footer text, so the footer gets its size and colour from
                        // the content-byte calls instead.
                        Font fontHeader = new Font(font, 10, Font.BOLD, BaseColor.Blue);
                        Font fontFooter = new Font(font, 10, Font.BOLD, BaseColor.Blue);
                        Font fontH1 = new Font(font, 11, Font.BOLD, BaseColor.Red);
                        Font fontT = new Font(font, 9, Font.ITALIC, BaseColor.DarkGray);

                        // These calls fill the PDF document information fields (author, creator,
                        // keywords, subject, title) that viewers show in file properties.
                        document.AddAuthor("PilnujGwarancji");
                        document.AddCreator("Wygenerowano za pomocą programu PilnujGwarancji");
                        document.AddKeywords("PG");
                        document.AddSubject("Lista przedmiotów");
                        document.AddTitle("Lista przedmiotów - PilnujGwarancji");

                        //Nagłówek
                        PdfPCell titleCell = new PdfPCell(new Phrase("Lista przedmiotów", fontH1));
                        // A colspan equal to N makes the title occupy the entire first row, so the
                        // ten header cells that follow start on a fresh row.
                        titleCell.Colspan = N;
                        titleCell.HorizontalAlignment = Element.ALIGN_CENTER;
                        table.HorizontalAlignment = Element.ALIGN_CENTER;
                        // The title row comes first, then the ten header cells, then one row per
                        // selected item, in that order.
                        table.AddCell(titleCell);
                        //Wiersz tabeli
                        table.AddCell(new PdfPCell(new Phrase("Numer", fontHeader)));
                        // The header cells are added in column order. Each data row below must add
                        // its cells in this same order, or the values land under the wrong
                        // headings.
                        table.AddCell(new PdfPCell(new Phrase("Nazwa", fontHeader)));
                        table.AddCell(new PdfPCell(new Phrase("Model", fontHeader)));
                        table.AddCell(new PdfPCell(new Phrase("Producent", fontHeader)));
                        table.AddCell(new PdfPCell(new Phrase("Okres obowiązywania gwarancji", fontHeader)));
                        table.AddCell(new PdfPCell(new Phrase("Czas gwarancji", fontHeader)));
                        table.AddCell(new PdfPCell(new Phrase("Typ gwarancji", fontHeader)));
                        table.AddCell(new PdfPCell(new Phrase("Cena", fontHeader)));
                        table.AddCell(new PdfPCell(new Phrase("Dodatki / Akcesoria", fontHeader)));
                        table.AddCell(new PdfPCell(new Phrase("Miejsce przechowywania dowodu zakupu", fontHeader)));
                        //wyszukanie zaznaczonych i dodanie ich do tabeli
                        table.CompleteRow();

                        // One database object is created before the loop and reused for every
                        // warranty-type name lookup inside it.
                        DataBaseModel dataBaseModel = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                        // Every item is visited, but only ticked items produce a row. For unticked
                        // items no cells are added, so the CompleteRow call after the check has
                        // nothing to pad.
                        foreach (EquipmentModel model in EquipmentListView)
                        {
                            if (model.IsSelected)
                            {
                                // Exactly ten cells are added per selected item, matching the ten
                                // columns. The Id cell is built explicitly, while the remaining
                                // cells pass a bare Phrase and so take the table's default cell
                                // settings.
                                table.AddCell(new PdfPCell(new Phrase(model.Id.ToString(), fontT)));
                                table.AddCell(new Phrase(model.Name, fontT));
                                table.AddCell(new Phrase(model.Model, fontT));
                                table.AddCell(new Phrase(model.Producer, fontT));
                                
                                //okres obowiazywania gwarancji
                                if (model.LifeTimeWarranty)
                                {
                                    // Lifetime warranty is checked first, so a lifetime item shows
                                    // its start date and "- brak" on a second line even when all
                                    // its period fields are zero.
                                    table.AddCell(new Phrase(model.StartWarrantyDate + "\n  - brak", fontT));
                                }
                                else if (model.WarrantyPeriod == 0 && model.WarrantyPeriodDay == 0 && model.WarrantyPeriodYear == 0)
                                {
                                    // Reached only for non-lifetime items whose year, month and
                                    // day parts are all zero. Such an item is shown as having no
                                    // warranty.
                                    table.AddCell(new Phrase("Brak gwarancji", fontT));
                                }
                                else
                                {
                                    // Start and end dates are split over two lines to keep this
                                    // narrow column readable.
                                    table.AddCell(new Phrase(model.StartWarrantyDate + " - \n" + model.EndOfWarranty, fontT));
                                }

                                //czas gwarancji
                                if (!model.LifeTimeWarranty)
                                {
                                    // The same all-zero test as the validity column. Here it
                                    // yields a dash instead of a duration text.
                                    if (model.WarrantyPeriod == 0 && model.WarrantyPeriodDay == 0 && model.WarrantyPeriodYear == 0)
                                    {
                                        table.AddCell(new Phrase("---", fontT));
                                    }
                                    else
                                    {
                                        // Each part starts as an empty string, so a missing years,
                                        // months or days part simply disappears when the three are
                                        // joined.
                                        string years = "";
                                        string months = "";
                                        string days = "";
                                        if (model.WarrantyPeriodYear > 0)
                                        {
                                            if (model.WarrantyPeriodYear == 1)
                                            {
                                                // Polish plural forms are chosen by count. Year 1
                                                // gives " 1 Rok ", 2 to 4 give "lata" (3 gives "3
                                                // lata "), and anything from 5 up gives "lat" (7
                                                // gives "7 lat ").
                                                years = " 1 Rok ";
                                            }
                                            else if (model.WarrantyPeriodYear >= 2 && model.WarrantyPeriodYear < 5)
                                            {
                                                years = model.WarrantyPeriodYear + " lata ";
                                            }
                                            else
                                            {
                                                years = model.WarrantyPeriodYear + " lat ";
                                            }
                                        }
                                        if (model.WarrantyPeriod > 0)
                                        {
                                            if (model.WarrantyPeriod == 1)
                                            {
                                                // Month 1 gives " 1 miesiąc ", and 2 to 4 give
                                                // "miesiące" (3 gives "3 miesiące ").
                                                months = " 1 miesiąc ";
                                            }
                                            else if (model.WarrantyPeriod >= 2 && model.WarrantyPeriod < 5)
                                            {
                                                months = model.WarrantyPeriod + " miesiące ";
                                            }
                                            else if (model.WarrantyPeriod > 20 && (model.WarrantyPeriod % 10 == 2 || model.WarrantyPeriod % 10 == 3 || model.WarrantyPeriod % 10 == 4))
                                            {
                                                // Above 20, a last digit of 2, 3 or 4 also takes
                                                // "miesiące", so 24 gives "24 miesiące ". Values
                                                // from 5 to 20 fall through to "miesięcy", so 12
                                                // gives "12 miesięcy ".
                                                months = model.WarrantyPeriod + " miesiące ";
                                            }
                                            else
                                            {
                                                months = model.WarrantyPeriod + " miesięcy ";
                                            }
                                        }
                                        if (model.WarrantyPeriodDay > 0)
                                        {
                                            // A line break is put before the days only when both
                                            // years and months are present. This keeps the longest
                                            // three-part text from running across a single line of
                                            // this narrow column.
                                            if (model.WarrantyPeriodYear > 0 && model.WarrantyPeriod > 0)
                                            {
                                                days += "\n";
                                            }
                                            if (model.WarrantyPeriodDay == 1)
                                            {
                                                // The day part uses += so that it appends to the
                                                // optional line break above instead of replacing it.
                                                days += " 1 dzień";
                                            }
                                            else
                                            {
                                                days += model.WarrantyPeriodDay + " dni";
                                            }
                                        }
                                        // Example: 1 year, 2 months and 10 days join to " 1 Rok 2
                                        // miesiące \n10 dni". 18 months alone gives "18 miesięcy
                                        // ".
                                        table.AddCell(new Phrase(years + months + days, fontT));
                                    }
                                }
                                else // dożywotnia
                                {
                                    // Lifetime items skip the duration text entirely and show a
                                    // fixed label.
                                    table.AddCell(new Phrase("Dożywotnia", fontT));
                                }
                                // The stored warranty type is an identifier. It is turned into its
                                // display name with one database lookup per selected row.
                                table.AddCell(new Phrase(dataBaseModel.GetNameTypeOfWarranty(model.TypeOfWarranty), fontT));
                                // ToString uses the current culture, so the decimal separator in
                                // the price follows the machine's regional settings.
                                table.AddCell(new Phrase(model.Price.ToString(), fontT));
                                table.AddCell(new Phrase(model.Accessories, fontT));
                                table.AddCell(new Phrase(model.WhereIsReceipt, fontT));
                            }
                            // CompleteRow pads a partly filled row with empty cells. Each selected
                            // item adds all ten cells, so its row is already complete here.
                            table.CompleteRow();
                        }

                        // A locked total width is measured in points, not as a percentage.
                        // Landscape A4 is about 842 points wide, and minus the 20 + 20 margins
                        // that leaves 802, so 800 fits.
                        table.TotalWidth = 800f;
                        table.LockedWidth = true;
                        table.HorizontalAlignment = Element.ALIGN_CENTER;

                        // The direct content is drawn on the page that is open now, independently
                        // of the flowing table. These footer marks therefore land on the first
                        // page.
                        PdfContentByte cb = writer.DirectContent;
                        cb.BeginText();
                        cb.SetFontAndSize(fontHeader.BaseFont, 9);
                        // The text matrix puts the baseline 75 points from the left edge and 35
                        // from the bottom, inside the 60-point bottom margin.
                        cb.SetTextMatrix(75, 35);
                        cb.ShowText("Wygenerowano dnia: " + DateTime.Now.ToShortDateString());
                        cb.EndText();

                        // writer.DirectContent returns the same content object each time, so cb,
                        // cb1 and pdfContentByte all write into one layer. The separate names do
                        // not isolate their settings.
                        PdfContentByte cb1 = writer.DirectContent;
                        cb1.BeginText();
                        cb1.SetFontAndSize(fontFooter.BaseFont, 9);
                        // The fill colour is set only for this second footer line. The first line
                        // was drawn before it with the default fill.
                        cb1.SetColorFill(BaseColor.Blue);
                        // Placed 10 points below the first footer line, so the two lines stack at
                        // y = 35 and y = 25.
                        cb1.SetTextMatrix(75, 25);
                        cb1.ShowText("za pomocą programu PilnujGwarancji");
                        cb1.EndText();

                        //wygenerowanie logo z zasobów programu
                        PdfContentByte pdfContentByte = writer.DirectContent;
                        pdfContentByte.BeginText();
                        // The logo is read from the application's embedded resources through a
                        // pack URI, so no file on disk is needed at export time.
                        var uri = new Uri("pack://application:,,,/Views/pg_duzy.png", UriKind.RelativeOrAbsolute);
                        var resource = Application.GetResourceStream(uri);
                        var memStream = new MemoryStream();
                        // The resource stream is copied into memory because Image.GetInstance is
                        // given a byte array here.
                        resource.Stream.CopyTo(memStream);
                        var bytes = memStream.ToArray();
                        var img = Image.GetInstance(bytes);
                        // The lower-left corner is at (750, 15). After scaling to at most 50 by 50
                        // points, the logo reaches x = 800, the right edge of the 800-point table
                        // area starting at x = 20... it ends at about x = 800, within the page
                        // width.
                        img.SetAbsolutePosition(750, 15);
                        img.ScaleToFit(50f, 50f);
                        pdfContentByte.AddImage(img);
                        pdfContentByte.EndText();

                        // The table is added only after all rows are built and its width is
                        // locked. Close then finishes the file before the using blocks dispose the
                        // writer and document.
                        document.Add(table);
                        document.Close();
                    }
                }
                // Reached only when every step above succeeded, so true means the file was fully
                // written.
                return true;
            }
            catch (Exception e)
            {
                // Any exception from file creation, fonts, database lookups or the logo resource
                // is recorded under code P045. The caller only sees false.
                TryProblems tryProblems = new TryProblems(e, "P045");
                tryProblems.Save();
                return false;
            }
        }

        /// <summary>
        /// Metoda zapisuje jeden przedmiot na stronę, oraz wszystkie kolumny.
        /// </summary>
        /// <returns>True jeżeli udało się zapisać plik</returns>
        public bool printOnePerPage()
        {
            // The file is created before the try block, so only errors raised after this point are
            // logged as P046 and turned into false. FileMode.Create overwrites an existing file.
            using(FileStream fileStream = new FileStream(PathFile, FileMode.Create))
            {
                // Portrait A4 with narrow 10-point side margins and 20-point top and bottom
                // margins. Each selected item gets its own page.
                using (Document document = new Document(PageSize.A4, 10, 10, 20, 20))
                {                    
                    try
                    {
                        //aktywacja DataBase
                        DataBaseModel dataBase = new DataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                        // aktywacja ReceiptDataBase
                        ReceiptDataBaseModel receiptDataBase = new ReceiptDataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                        //definicja czcionek
                        BaseFont font = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, "iso-8859-2", true);
                        // basicFont is used for the row labels and fontT for the values. fontH1
                        // styles the per-item title.
                        iTextSharp.text.Font basicFont = new Font(font, 10, Font.NORMAL, BaseColor.Black);
                        iTextSharp.text.Font fontFooter = new Font(font, 10, Font.BOLD, BaseColor.Blue);
                        iTextSharp.text.Font fontH1 = new Font(font, 12, Font.ITALIC, BaseColor.Red);
                        iTextSharp.text.Font fontT = new Font(font, 9, Font.ITALIC, BaseColor.DarkGray);
                        //utworzenie dokumentu pdf
                        PdfWriter writer = PdfWriter.GetInstance(document, fileStream);

                        // The document must be open before metadata and content are added. The
                        // metadata matches the single-page layout.
                        document.Open();
                        document.AddAuthor("PilnujGwarancji");
                        document.AddCreator("Wygenerowano za pomocą programu PilnujGwarancji");
                        document.AddKeywords("PG");
                        document.AddSubject("Lista przedmiotów");
                        document.AddTitle("Lista przedmiotów - PilnujGwarancji");

                        // Unticked items are skipped completely and produce no page.
                        foreach (EquipmentModel model in EquipmentListView)
                        {
                            if (model.IsSelected)
                            {
                                // Each page starts with a centred title built from the item's
                                // name.
                                Paragraph p = new Paragraph("Informacje o " + model.Name, fontH1);
                                p.Alignment = Element.ALIGN_CENTER;
                                document.Add(p);

                                // One empty paragraph object is added twice. Each copy contributes
                                // 12 points of spacing before it, which opens a gap between the
                                // title and the table.
                                Phrase phrase = new Phrase("");
                                Paragraph paragraph = new Paragraph(phrase);
                                paragraph.Alignment = Element.ALIGN_CENTER;
                                paragraph.SpacingBefore = 12f;
                                document.Add(paragraph);
                                document.Add(paragraph);

                                // Two relative widths, 15 and 40, give the label column 15/55
                                // (about 27 percent) and the value column the rest.
                                float[] widths = new float[] { 15f, 40f };
                                PdfPTable table = new PdfPTable(widths);                                
                                // Label and value rows alternate the color flag of addNewPdfPCell:
                                // false, true, false and so on. This stripes every other row with
                                // a light blue background.
                                table.AddCell(addNewPdfPCell("Numer", basicFont, false));
                                table.AddCell(addNewPdfPCell(model.Id.ToString(), fontT, false));
                                
                                table.AddCell(addNewPdfPCell("Producent", basicFont, true));
                                table.AddCell(addNewPdfPCell(model.Producer, fontT, true));
                                
                                table.AddCell(addNewPdfPCell("Model", basicFont, false));
                                table.AddCell(addNewPdfPCell(model.Model, fontT, false));                               
                                
                                table.AddCell(addNewPdfPCell("Typ przedmiotu", basicFont, true));
                                // The item's type is stored as an identifier, and the database
                                // supplies its display name.
                                table.AddCell(addNewPdfPCell(dataBase.GetNameType(model.Type), fontT, true));
                                table.AddCell(addNewPdfPCell("Dodatki/akcesoria", basicFont, false));
                                table.AddCell(addNewPdfPCell(model.Accessories, fontT, false));
                                table.AddCell(addNewPdfPCell("Cena", basicFont, true));
                                table.AddCell(addNewPdfPCell(model.Price.ToString(), fontT, true));
                                // The duration value for this label is added by the branches
                                // below, so the label and its value stay in the same row.
                                table.AddCell(addNewPdfPCell("Czas gwarancji", basicFont, false));
                                
                                //czas gwarancji
                                if (!model.LifeTimeWarranty)
                                {
                                    if (model.WarrantyPeriod == 0 && model.WarrantyPeriodDay == 0 && model.WarrantyPeriodYear == 0)
                                    {
                                        // Added as a bare Phrase, this cell takes the table's
                                        // default cell, so it is not styled by addNewPdfPCell.
                                        table.AddCell(new Phrase("---", fontT));
                                    }
                                    else
                                    {
                                        string years = "";
                                        string months = "";
                                        string days = "";
                                        if (model.WarrantyPeriodYear > 0)
                                        {
                                            if (model.WarrantyPeriodYear == 1)
                                            {
                                                // Same year plural rules as in the single-page
                                                // layout: 1 gives " 1 Rok ", 2 to 4 give "lata", and
                                                // 5 or more give "lat".
                                                years = " 1 Rok ";
                                            }
                                            else if (model.WarrantyPeriodYear >= 2 && model.WarrantyPeriodYear < 5)
                                            {
                                                years = model.WarrantyPeriodYear + " lata ";
                                            }
                                            else
                                            {
                                                years = model.WarrantyPeriodYear + " lat ";
                                            }
                                        }
                                        if (model.WarrantyPeriod > 0)
                                        {
                                            if (model.WarrantyPeriod == 1)
                                            {
                                                months = " 1 miesiąc ";
                                            }
                                            else if (model.WarrantyPeriod >= 2 && model.WarrantyPeriod < 5)
                                            {
                                                months = model.WarrantyPeriod + " miesiące ";
                                            }
                                            else if (model.WarrantyPeriod > 20 && (model.WarrantyPeriod % 10 == 2 || model.WarrantyPeriod % 10 == 3 || model.WarrantyPeriod % 10 == 4))
                                            {
                                                // Above 20, a last digit of 2, 3 or 4 gives
                                                // "miesiące" (for example 32 gives "32 miesiące ").
                                                // Values from 5 to 20 give "miesięcy".
                                                months = model.WarrantyPeriod + " miesiące ";
                                            }
                                            else
                                            {
                                                months = model.WarrantyPeriod + " miesięcy ";
                                            }
                                        }
                                        if (model.WarrantyPeriodDay > 0)
                                        {
                                            // Unlike the single-page layout, no line break is
                                            // inserted before the days. So 1 year, 2 months and 10
                                            // days give " 1 Rok 2 miesiące 10 dni".
                                            if (model.WarrantyPeriodDay == 1)
                                            {
                                                days = " 1 dzień";
                                            }
                                            else
                                            {
                                                days = model.WarrantyPeriodDay + " dni";
                                            }
                                        }

                                        // The three parts are joined in year, month, day order.
                                        // Any part whose count is zero contributes nothing.
                                        table.AddCell(addNewPdfPCell(years + months + days, fontT, false));
                                    }
                                }
                                else //dożywotnia
                                {
                                    // Lifetime items show a fixed label instead of a computed
                                    // duration.
                                    table.AddCell(addNewPdfPCell("Dożywotnia", fontT, false));
                                }

                                //okres obowiązywania gwarancji
                                table.AddCell(addNewPdfPCell("Okres obowiązywania", basicFont, true));
                                // On this page, duration comes before the validity period, the
                                // reverse of the column order in the single-page table.
                                if (model.LifeTimeWarranty)
                                {
                                    // A lifetime item shows only its start date followed by "-
                                    // brak", on one line here since the value column is wide.
                                    table.AddCell(new Phrase(model.StartWarrantyDate + " - brak", fontT));
                                }
                                else if (model.WarrantyPeriod == 0 && model.WarrantyPeriodDay == 0 && model.WarrantyPeriodYear == 0)
                                {
                                    // Non-lifetime items with all three period parts equal to zero
                                    // are reported as having no warranty.
                                    table.AddCell(new Phrase("Brak gwarancji", fontT));
                                }
                                else
                                {
                                    // The date values are concatenated through their string
                                    // conversion, as in the single-page layout.
                                    table.AddCell(new Phrase(model.StartWarrantyDate + " - " + model.EndOfWarranty, fontT));
                                }

                                //typ gwarancji
                                table.AddCell(addNewPdfPCell("Typ gwarancji", basicFont, false));
                                // The warranty type identifier is resolved to its name, the same
                                // way as in the single-page table.
                                table.AddCell(addNewPdfPCell(dataBase.GetNameTypeOfWarranty(model.TypeOfWarranty), fontT, false));
                                                               
                                //czy został ubezpieczony
                                table.AddCell(addNewPdfPCell("Ubezpieczony", basicFont, true));
                                // The insurance flag is shown as "Tak" or "Nie".
                                if (model.Insurance)
                                {
                                    table.AddCell(addNewPdfPCell("Tak", fontT, true));
                                }
                                else
                                {
                                    table.AddCell(addNewPdfPCell("Nie", fontT, true));
                                }

                                //czy był naprawiany
                                table.AddCell(addNewPdfPCell("Naprawiany", basicFont, false));                                
                                // The repair flag is not a field of the item. It comes from a
                                // database query keyed by the item's Id.
                                if (dataBase.ItWasServicing(model.Id))
                                {
                                    table.AddCell(addNewPdfPCell("Tak", fontT, false));
                                }
                                else
                                {
                                    table.AddCell(addNewPdfPCell("Nie", fontT, false));
                                }
                                
                                //miejsce przechowywania
                                table.AddCell(addNewPdfPCell("Miejsce przechowywania\ndowodu zakupu", basicFont, true));
                                // The label text contains a line break, so this row is taller than
                                // most.
                                table.AddCell(addNewPdfPCell(model.WhereIsReceipt, fontT, true));
                                
                                //wstawianie kopi dowodu zakupu
                                PdfPCell labelReceiptCell = new PdfPCell(new Phrase("Kopia dowodu zakupu", basicFont));
                                // The label is centred vertically because the cell beside it may
                                // hold a receipt image up to 300 points high.
                                labelReceiptCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(labelReceiptCell);
                                // A Receipt value above zero is treated as the identifier of a
                                // stored receipt image. Zero or less means there is none.
                                if(model.Receipt > 0)
                                {
                                    // pobranie z bazy i wstawienie obrazka do tabeli
                                    Image imageReceipt = Image.GetInstance(receiptDataBase.GetReceipt(model.Receipt));
                                    // ScaleToFit keeps the aspect ratio and shrinks the image so
                                    // that neither side exceeds 300 points.
                                    imageReceipt.ScaleToFit(300, 300);
                                    PdfPCell imageReceiptCell = new PdfPCell(imageReceipt);
                                    // A 2-point padding keeps the image off the cell borders.
                                    imageReceiptCell.Padding = 2;
                                    imageReceiptCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    table.AddCell(imageReceiptCell);
                                }
                                else
                                {
                                    // An empty cell is still added, so the row keeps its two cells
                                    // and the table stays complete.
                                    table.AddCell(new PdfPCell(new Phrase("", fontT)));
                                }

                                // The footer and logo are drawn again for every selected item.
                                // Direct content belongs to the page that is open now, so each
                                // item's page gets its own copy.
                                PdfContentByte cb = writer.DirectContent;
                                cb.BeginText();
                                cb.SetFontAndSize(basicFont.BaseFont, 9);
                                cb.SetTextMatrix(75, 35);
                                cb.ShowText("Wygenerowano dnia: " + DateTime.Now.ToShortDateString());
                                cb.EndText();

                                PdfContentByte cb1 = writer.DirectContent;
                                cb1.BeginText();
                                cb1.SetFontAndSize(fontFooter.BaseFont, 9);
                                cb1.SetColorFill(BaseColor.Blue);
                                cb1.SetTextMatrix(75, 25);
                                cb1.ShowText("za pomocą programu PilnujGwarancji");
                                cb1.EndText();

                                //wygenerowanie logo z zasobów programu
                                PdfContentByte pdfContentByte = writer.DirectContent;
                                pdfContentByte.BeginText();
                                var uri = new Uri("pack://application:,,,/Views/pg_duzy.png", UriKind.RelativeOrAbsolute);
                                var resource = Application.GetResourceStream(uri);
                                var memStream = new MemoryStream();
                                resource.Stream.CopyTo(memStream);
                                var bytes = memStream.ToArray();
                                var img = Image.GetInstance(bytes);
                                // In portrait A4 (about 595 by 842 points) this puts the logo near
                                // the top-right corner, opposite the footer text at the bottom.
                                img.SetAbsolutePosition(475, 785);
                                img.ScaleToFit(50f, 50f);
                                pdfContentByte.AddImage(img);
                                pdfContentByte.EndText();

                                // The table is added before NewPage, so each item's details finish
                                // before the next item's title starts a fresh page.
                                document.Add(table);
                                document.NewPage();
                            }                            
                        }

                        document.Close();                        
                        // True is returned only after Close has finished writing every page.
                        return true;
                    }
                    catch (Exception e)
                    {
                        // Exceptions raised inside the try, including database, image or PDF
                        // errors, are recorded under code P046 and reported as false.
                        TryProblems tryProblems = new TryProblems(e, "P046");
                        tryProblems.Save();
                        return false;
                    }                    
                }
            }   
        }
        /// <summary>
        /// Wraps a text value in a cell with the given font. When color is true, the cell gets a
        /// light blue background (142, 170, 219) with alpha 100 out of 255, which is used to stripe
        /// alternating rows.
        /// </summary>
        private PdfPCell addNewPdfPCell(string value, Font font, bool color)
        {
            PdfPCell cell = new PdfPCell(new Phrase(value, font));
            if (color) cell.BackgroundColor = new BaseColor(142, 170, 219, 100);
            return cell;
        }
        private static void addCell(PdfPTable table, string text, int rowspan)
        {
            BaseFont basFont = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, false);
            Font font = new Font(basFont, 6, Font.NORMAL, BaseColor.Black);
            PdfPCell cell = new PdfPCell(new Phrase(text, font));
            cell.Rowspan = rowspan;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
        }
        #endregion

        #region ESC
        /// <summary>
        /// Metoda zamykająca okno po naciśnięciu klawisza ESC
        /// </summary>
        /// <param name="key">Argument w oknie View</param>
        public void KeyDownESC(KeyEventArgs key)
        {
            // Only the Escape key reacts. Every other key is ignored.
            if (key.Key == Key.Escape)
            {
                // TryClose comes from Caliburn.Micro's Screen and asks the window manager to close
                // this view.
                this.TryClose();
            }
        }
        #endregion

        #region Nadpisania
        /// <summary>
        /// Nadpisanie wyświetlenia nazwy Screeny
        /// </summary>
        protected override void OnActivate()
        {
            // The base activation runs first, then the window title is set.
            base.OnActivate();
            DisplayName = " Kreator drukowania do pliku PDF";
        }
        #endregion

        #region Zamykanie
        /// <summary>
        /// Metoda zamykająca okno z użyciem funkcji w Caliburn.Micro
        /// </summary>
        public void Close()
        {
            // Same closing path as Escape, exposed for a button.
            this.TryClose();
        }
        #endregion

        #region TabControl zmiany
        /// <summary>
        /// Metoda która ustawia widzialność następnych Tabitemów i podmienia aktualny 
        /// </summary>
        public void GoToEnd()
        {
            // The End tab is revealed and selected before the export runs, so the result flags set
            // below appear on that tab.
            EndTabItemSelected = true;
            EndTabItemVisibility = true;
            // OnePerPage is checked first, so it wins if both layout flags are true. If neither is
            // set, no file is written and OkExport and FailExport both stay false.
            OkExport = false;
            FailExport = false;
            if (OnePerPage)
            {
                // The setters of OkExport and FailExport also rewrite ExportPathFile with a
                // success or failure text that includes PathFile.
                if (printOnePerPage())
                {
                    OkExport = true;
                }
                else
                {
                    FailExport = true;
                }
            }
            else if (AllOnOnePage)
            {
                // This branch is reached only when OnePerPage is false.
                if (printAllOnOnePage())
                {
                    OkExport = true;
                }
                else
                {
                    FailExport = true;
                }
            }            
        }

        /// <summary>
        /// Zmienna która informuje o widzialności danego TabItema
        /// </summary>
        private bool _startTabItemSelected;

        /// <summary>
        /// Właściwość która informuje i jednocześnie zmienia aktywność
        /// TabItema Początek
        /// </summary>
        public bool StartTabItemSelected
        {
            get
            {
                return _startTabItemSelected;
            }
            set
            {
                // The notification lets a TabItem bound to this flag become selected when the code
                // sets it.
                _startTabItemSelected = value;
                NotifyOfPropertyChange(() => StartTabItemSelected);
            }
        }

        /// <summary>
        /// Zmienna która informuje aktywności danego TabItema
        /// </summary>
        private bool _endTabItemSelected;

        /// <summary>
        /// Właściwość która informuje i jednocześnie zmienia aktywność
        /// TabItema Koniec
        /// </summary>
        public bool EndTabItemSelected
        {
            get
            {
                return _endTabItemSelected;
            }
            set
            {
                // Every Selected and Visibility property below follows the same pattern: store the
                // value, then raise the change notification for the bound TabItem.
                _endTabItemSelected = value;
                NotifyOfPropertyChange(() => EndTabItemSelected);
            }
        }


        /// <summary>
        /// Zmienna która informuje aktywności danego TabItema
        /// </summary>
        private bool _selectTabItemSelected;

        /// <summary>
        /// Właściwość która informuje i jednocześnie zmienia aktywność
        /// TabItema SelectExport
        /// </summary>
        public bool SelectTabItemSelected
        {
            get
            {
                return _selectTabItemSelected;
            }
            set
            {
                _selectTabItemSelected = value;
                NotifyOfPropertyChange(() => SelectTabItemSelected);
            }
        }

        /// <summary>
        /// Zmienna która informuje aktywności danego TabItema
        /// </summary>
        private bool _pathExportTabItemSelected;

        /// <summary>
        /// Właściwość która informuje i jednocześnie zmienia aktywność
        /// TabItema PathExport
        /// </summary>
        public bool PathExportTabItemSelected
        {
            get
            {
                return _pathExportTabItemSelected;
            }
            set
            {
                _pathExportTabItemSelected = value;
                NotifyOfPropertyChange(() => PathExportTabItemSelected);
            }
        }

        /// <summary>
        /// Zmienna aktywności zakładki WhatExport
        /// </summary>
        private bool _whatExportTabItemSelected;
        #endregion

        #region TabControl widzialność
        /// <summary>
        /// Zmienna odpowiedzialna za widzialność zakładki Wyboru listy danych
        /// </summary>
        private bool _selectExportTabItemVisibility;

        /// <summary>
        /// Zmienna odpowiedzialna za widzialność zakładki Ścieżki zapisu danych
        /// </summary>
        private bool _pathExportTabItemVisibility;

        /// <summary>
        /// Zmienna odpowiedzialna za widzialność zakładki Podsumowania zapisu danych
        /// </summary>
        private bool _endTabItemVisibility;

        /// <summary>
        /// Zmienna widzialności zakładki WhatExport
        /// </summary>
        private bool _whatExportTabItemVisibility;


        //Właściwości widzialności 

        /// <summary>
        /// Właściwość odpowiedzialna za widzialność zakładki Wyboru listy danych
        /// </summary>
        public bool SelectExportTabItemVisibility
        {
            get
            {
                return _selectExportTabItemVisibility;
            }
            set
            {
                _selectExportTabItemVisibility = value;
                NotifyOfPropertyChange(() => SelectExportTabItemVisibility);
            }
        }

        /// <summary>
        /// Właściwość odpowiedzialna za widzialność zakładki Ścieżki zapisu danych
        /// </summary>
        public bool PathExportTabItemVisibility
        {
            get
            {
                return _pathExportTabItemVisibility;
            }
            set
            {
                _pathExportTabItemVisibility = value;
                NotifyOfPropertyChange(() => PathExportTabItemVisibility);
            }
        }

        /// <summary>
        /// Właściwość odpowiedzialna za widzialność zakładki Podsumowania zapisu danych
        /// </summary>
        public bool EndTabItemVisibility
        {
            get
            {
                return _endTabItemVisibility;
            }
            set
            {
                _endTabItemVisibility = value;
                NotifyOfPropertyChange(() => EndTabItemVisibility);
            }
        }
        #endregion

        #region Copy and open file
        /// <summary>
        /// Metoda kopiowania do schowka ścieżki pliku z tekstu
        /// </summary>
        public void CopyToClipboardPathFile()
        {
            Clipboard.SetText(PathFile);
        }


        /// <summary>
        /// Metoda otwierająca plik PDF do podglądu jeżeli jest zainstalowany odpowiedni program
        /// </summary>
        public void OpenExportedFile()
        {
            try
            {
                // With UseShellExecute the operating system opens the PDF in whatever program is
                // associated with the file type.
                Process.Start(new ProcessStartInfo(PathFile) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                // A missing file or a missing associated program is recorded under code P047.
                // Nothing is shown to the user.
                TryProblems tryProblems = new TryProblems(e, "P047");
                tryProblems.Save();
            }
        }
        #endregion

        #region Export
        /// <summary>
        /// Zmienna zawierająca treść komunikatu o tym, co należy wykonać, 
        /// żeby eksportować poprawnie dane
        /// </summary>
        private string _exportMessage;
        /// <summary>
        /// These two fields hold the chosen layout. GoToEnd checks them in order to decide which
        /// export method runs.
        /// </summary>
        private bool _onePerPage;
        private bool _allOnOnePage;

        /// <summary>
        /// Starts false and is set only to true by the two layout setters. Once a layout is picked,
        /// the button to the next step stays visible.
        /// </summary>
        private bool _goToWhatExportVisilityButton;
        public bool GoToWhatExportVisilityButton
        {
            get
            {
                return _goToWhatExportVisilityButton;
            }
            set
            {
                _goToWhatExportVisilityButton = value;
                NotifyOfPropertyChange(() => GoToWhatExportVisilityButton);
            }
        }

        /// <summary>
        /// Właściwość OnePerPage, którą użytkownik może wybrać, 
        /// eksportować do pliku PDF dane tak żeby na jednej stronie 
        /// był jeden przedmiot
        /// </summary>
        public bool OnePerPage
        {
            get
            {
                return _onePerPage;
            }
            set
            {
                _onePerPage = value;
                // Any change of layout shows the next-step button.
                GoToWhatExportVisilityButton = true;
                // This notification is raised again by the PathFile setter right after the path is
                // cleared, so the message ends up reflecting the empty path.
                NotifyOfPropertyChange(() => ExportMessage);
                // Changing the layout clears the save path, so the user must choose it again
                // before ExportMessage reports readiness.
                PathFile = "";
                NotifyOfPropertyChange(() => OnePerPage);
            }
        }

        /// <summary>
        /// Właściwość AllOnOnePage, którą użytkownik może wybrać, 
        /// eksportować do pliku PDF dane tak żeby na jednej stronie
        /// były wszystkie przedmioty
        /// </summary>
        public bool AllOnOnePage
        {
            get
            {
                return _allOnOnePage;
            }
            set
            {
                _allOnOnePage = value;
                GoToWhatExportVisilityButton = true;
                NotifyOfPropertyChange(() => ExportMessage);                
                PathFile = "";
                NotifyOfPropertyChange(() => AllOnOnePage);
            }
        }

        /// <summary>
        /// Zmienna ExportToFile i właściwość, która informuje 
        /// o możliwości eksportu danych do pliku
        /// </summary>
        private bool _exportToFile;
        public bool ExportToFile
        {
            get
            {
                return _exportToFile;
            }
            set
            {
                // ExportToFile is set from the CanExport setter, so it always mirrors CanExport.
                _exportToFile = value;
                NotifyOfPropertyChange(() => ExportToFile);
            }
        }
        
        /// <summary>
        /// Zmienna CantExport i właściwośc która informuje o tym, 
        /// że nie jest gotowy do eksportu Plku
        /// </summary>
        private bool _cantExport;
        public bool CantExport
        {
            get
            {
                return _cantExport;
            }
            set
            {
                // Set only from the ExportMessage getter, always to the opposite of CanExport.
                _cantExport = value;
                NotifyOfPropertyChange(() => CantExport);
            }
        }

        /// <summary>
        /// zmienna CanExport pozwalająca eksportować dane do pliku PDF,
        /// oraz właściwość która pozwala eksport, 
        /// a także wpływa na wygląd eksportu.
        /// </summary>
        private bool _canExport;
        public bool CanExport
        {
            get
            {
                return _canExport;
            }
            set
            {
                _canExport = value;
                // Keeps ExportToFile in step with CanExport, so both change together.
                ExportToFile = value;
                NotifyOfPropertyChange(() => CanExport);
            }
        }

        /// <summary>
        /// Zmienna ExportPathFile i właściwość, która informuje 
        /// gdzie zostanie zapisany plik PDF
        /// </summary>
        private string _exportPathFile;
        public string ExportPathFile
        {
            get
            {
                return _exportPathFile;
            }
            set
            {
                // Text shown on the End tab. It is written by the OkExport and FailExport setters,
                // not rebuilt from PathFile.
                _exportPathFile = value;
                NotifyOfPropertyChange(() => ExportPathFile);
            }
        }

        /// <summary>
        /// Zmienna OkExport i właściwość, która informuje 
        /// o poprawnym wyeksportowaniu danych
        /// </summary>
        private bool _okExport;
        public bool OkExport
        {
            get
            {
                return _okExport;
            }
            set
            {
                _okExport = value;
                // Only a true value rewrites the path text. Setting false, as GoToEnd does before
                // exporting, leaves the previous text as it was.
                if (value) ExportPathFile = "Ścieżka do wyeksportowanego pliku (prawy przycisk myszy kopiuje ścieżkę do schowka): \n" + PathFile;
                NotifyOfPropertyChange(() => OkExport);
            }
        }

        /// <summary>
        /// Zmienna FailExport i właściwość, która informuje 
        /// o nie poprawnym wyeksportowaniu danych
        /// </summary>
        private bool _failExport;
        public bool FailExport
        {
            get
            {
                return _failExport;
            }
            set
            {
                _failExport = value;
                // Same rule as OkExport: false does not touch the message, and true replaces it
                // with the failure text and the path.
                if (value) ExportPathFile = "Nie udało się zapisać pliku w tym miejscu: \n" + PathFile;
                NotifyOfPropertyChange(() => FailExport);
            }
        }

        /// <summary>
        /// właściwość w której poprzez logikę, 
        /// przyjmuje stan eksportu i zwraca Stringa
        /// z informacją dla użytkownika
        /// </summary>
        public string ExportMessage
        {
            get
            {
                // istherie records whether at least one missing step has been added, so later
                // steps are separated by ", ".
                bool istherie = false;
                // The message is rebuilt from scratch on every read, so it always reflects the
                // current path and selection state.
                _exportMessage = "Aby wyeksportować dane należy ";
                // Only an exact empty string counts as no path. The layout setters clear PathFile
                // to "", which brings this branch back.
                if(PathFile == "")
                {
                    if (istherie) _exportMessage += ", ";
                    _exportMessage += "wybrać miejsce zapisu";
                    istherie = true;
                }
                // With items present, the message asks the user to tick something unless at least
                // one item is already selected.
                if(EquipmentListView.Count > 0)
                {
                    bool idselect = false;
                    foreach(EquipmentModel model in EquipmentListView)
                    {
                        if (model.IsSelected)
                        {
                            idselect = true;
                            // One selected item is enough, so the loop stops at the first one.
                            break;
                        }
                    }
                    if (!idselect)
                    {
                        // Example: with no path and nothing ticked, the text becomes "Aby
                        // wyeksportować dane należy wybrać miejsce zapisu, wybrać dane."
                        if (istherie) _exportMessage += ", ";
                        _exportMessage += "wybrać dane";
                        istherie = true;
                    }
                }
                else
                {
                    // An empty item list replaces the whole message, dropping any missing-path
                    // text, because no choice can make export possible.
                    istherie = true;
                    _exportMessage = "Nie można wyeksportować danych do pliku, ponieważ przedmioty nie zostały wprowadzone";
                }

                // Reading this property also sets the export flags, so CanExport and CantExport
                // update only when something reads ExportMessage after a notification.
                if (istherie)
                {
                    // A full stop closes whichever blocking message was built.
                    _exportMessage += ".";
                    CanExport = false;
                    CantExport = true;
                    return _exportMessage;
                }
                else
                {
                    // Ready state: a path is set and at least one item is ticked.
                    CanExport = true;
                    CantExport = false;
                    return "Wszystko gotowe, aby wyeksportować naciśnij przycisk eksportuj!";
                }
            }
            set
            {
                // Setting stores the text and raises the notification. The next read still
                // rebuilds _exportMessage from the current state.
                _exportMessage = value;
                NotifyOfPropertyChange(() => ExportMessage);
            }
        }
        #endregion

        #region WhatExport
        /// <summary>
        /// Zmienna odpowiedzialna za zaznaczenie wszystkich przedmiotów
        /// </summary>
        private bool _allEquipmentCheckBox;

        /// <summary>
        /// właściwość, która odpowiada za informacje i zmianę zmmiennej
        /// _allEquimentCheckBox, o tym czy wszystkie checkboxy są zaznaczone, 
        /// jednocześnie zaznaczając wszystkie przedmioty istniejące do drukowania
        /// lub nie zaznaczając ich wszystkich 
        /// </summary>
        public bool AllEquipmentCheckBox
        {
            get
            {
                return _allEquipmentCheckBox;
            }
            set
            {
                // Ticking or unticking the box overwrites every item's IsSelected. Individual
                // choices made earlier are lost.
                _allEquipmentCheckBox = value;
                for(int i = 0; i < EquipmentListView.Count; i++)
                {
                    if (value) EquipmentListView[i].IsSelected = true;
                    else EquipmentListView[i].IsSelected = false;
                }
                // Refreshing ExportMessage re-runs its getter, which updates CanExport and
                // CantExport for the new selection.
                NotifyOfPropertyChange(() => ExportMessage);
                // Each item announces its own IsSelected, so the ticks follow the box.
                NotifyOfPropertyChange(() => EquipmentListView);
                NotifyOfPropertyChange(() => AllEquipmentCheckBox);
            }
        }

        /// <summary>
        /// Metoda która wymuszająca odświeżenie danych z powodu iteracji na liście 
        /// kolekcji w ViewModel.
        /// </summary>
        public void RefreshExportMessage()
        {
            // ExportMessage is computed when it is read, so a change in which items are ticked
            // shows up only after a notification like this one makes the view read it again.
            NotifyOfPropertyChange(() => ExportMessage);
        }
        #endregion

        #region  PathExport
        /// <summary>
        /// Zmienna do ścieżki zapisu pliku export
        /// </summary>
        private string _pathFile = "";

        /// <summary>
        /// Właściwość łącząca metody ścieżki zapisu
        /// </summary>
        public string PathFile
        {
            get
            {
                return _pathFile;
            }
            set
            {
                // Changing the path re-evaluates the readiness message and the End-tab path text
                // that depend on it.
                _pathFile = value;
                NotifyOfPropertyChange(() => PathFile);
                NotifyOfPropertyChange(() => ExportMessage);
                NotifyOfPropertyChange(() => ExportPathFile);
            }
        }

        /// <summary>
        /// Metoda wywołująca okno Dialog w którym można wybrać miejsce zapisu 
        /// pliku. Jeżeli Użytkownik nie wybierze miejsca zapisu to wyświetla się 
        /// MessageBox informujący o tym fakcie. 
        /// </summary>
        public void ChosePathExport()
        {
            // SavePathPdf supplies the chosen target path. A null or empty result is treated as a
            // cancelled choice.
            FilePath filePath = new FilePath();
            // przypisanie wartości pobranej z SavePathPdf
            string path = filePath.SavePathPdf();
            if (!string.IsNullOrEmpty(path))
            {
                // PathFile is replaced only on a non-empty result. After a cancel, the previous
                // path stays.
                PathFile = path;
            }
            else
            {
                // A modal information box is shown through Caliburn.Micro's WindowManager, and the
                // method waits until it is closed.
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Aby eksportować musisz wybrać typ pliku.", "Informacja!", MessageBoxModel.Info);
                WindowManager windowManager = new WindowManager();
                windowManager.ShowDialog(messageBoxViewModel);
            }
            // Raised on both paths, so the readiness message and export flags are refreshed even
            // when no path was chosen.
            NotifyOfPropertyChange(() => ExportMessage);
        }
        #endregion

        #region TabControl skok
        /// <summary>
        /// Metoda skoku do PathExport tabItema TabControla 
        /// </summary>
        public void GoToPathExport()
        {
            // The path step is selected, and both the selection step and the path step stay
            // visible, while the End tab is hidden until GoToEnd.
            PathExportTabItemSelected = true;
            SelectTabItemSelected = false;
            EndTabItemSelected = false;
            PathExportTabItemVisibility = true;
            SelectExportTabItemVisibility = true;
            EndTabItemVisibility = false;
        }

        /// <summary>
        /// Metoda skoku do SelectExport tabItema TabControla 
        /// </summary>
        public void GoToSelectExport()
        {
            // Going back to the selection step hides the path and End tabs again, so they have to
            // be revealed once more in order.
            SelectTabItemSelected = true;
            PathExportTabItemSelected = false;
            EndTabItemSelected = false;
            SelectExportTabItemVisibility = true;
            PathExportTabItemVisibility = false;
            EndTabItemVisibility = false;
        }

        /// <summary>
        /// Metoda skoku do Start tabItema TabControla
        /// </summary>
        public void GoToStart()
        {
            // Returning to the start hides the three later tabs. The item ticks, layout and path
            // are left unchanged.
            StartTabItemSelected = true;
            SelectTabItemSelected = false;
            PathExportTabItemSelected = false;
            EndTabItemSelected = false;
            SelectExportTabItemVisibility = false;
            PathExportTabItemVisibility = false;
            EndTabItemVisibility = false;
        }
        #endregion

    }
}
