/*
 * Builds Polish consumer complaint letters as A4 PDF files with iTextSharp, with one public
 * generator per demand: repair, exchange or price reduction, each in one variant citing the 2002
 * consumer sales act and one citing the civil code. Every generator writes to the path given to
 * the constructor and reads buyer, seller, equipment and receipt data through model classes built
 * on the _DataBase connection string. It stacks the private paragraph builders in a fixed
 * top-to-bottom order: name with place and date, buyer block, seller block, heading, body,
 * closing. The footer helpers draw onto whichever page is current, so they run after the letter
 * body and again after the optional receipt page. A Caliburn.Micro dialog reports success, and
 * every exception inside the try goes to TryProblems with a code unique to the generator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.IO;
using PilnujGwarancji.ViewModels;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using PilnujGwarancji.Model;

namespace PilnujGwarancji.Classes
{
    /// <summary>
    /// Keeps no state between calls except the output path, the window manager and the connection
    /// string, so one instance can produce several letters in turn, each overwriting the file at
    /// PathFile.
    /// </summary>
    class Patterns : Caliburn.Micro.Screen
    {
        /// <summary>
        /// Target file for every generated PDF. It is opened with FileMode.Create, so any file
        /// already at this path is replaced each time a letter is generated.
        /// </summary>
        private string PathFile;
        /// <summary>
        /// Created in the constructor and used only to show the modal success message after the PDF
        /// file has been fully written.
        /// </summary>
        private readonly Caliburn.Micro.WindowManager _windowManager;
        /// <summary>
        /// Connection string handed to every model this class creates. Its Data Source is the
        /// relative name Data.db.
        /// </summary>
        private string _DataBase = "Data Source=Data.db; Version=3;pooling=true;";

        /// <summary>
        /// pathFile is stored without checks. An empty or invalid path only fails when a generator
        /// opens its FileStream, and that exception then goes to the generator's catch block.
        /// </summary>
        public Patterns(string pathFile)
        {
            PathFile = pathFile;
            _windowManager = new Caliburn.Micro.WindowManager();
        }

        // naprawa ****************************************************************************************************
        public void ComplaintWithRepair(int idPerson, int idFirm,
            string cityPatterns, DateTime dataPatterns, int _idEquipment,
            bool addAttachments, bool addAttachmentsCopyReceipt,
            string incompatibilityWithAgreement, DateTime incompatibilityWithAgreementDate)
        {
            // Repair demand under the 2002 consumer act. The body gives the purchase date from the
            // equipment record, the buyer's description of the nonconformity and the date it was
            // found, then demands free repair. Only addAttachmentsCopyReceipt changes what is
            // printed.
            DateTime purchaseDateGet;

            // N in the footer text 'Strona n z N'. It is 1 for the letter alone and becomes 2 when
            // the receipt copy is printed on a page of its own.
            int numberOfPages = 1;
            if (addAttachmentsCopyReceipt)
            {
                numberOfPages++;
            }

            // Rozpoczęcie pisania pdf
            try
            {
                // A4 page with 55-point margins left and right and 50-point margins at the top and
                // bottom. Flowing paragraphs stay inside these margins, while the footer helpers
                // draw at absolute coordinates regardless of them.
                using (Document doc = new Document(PageSize.A4, 55, 55, 50, 50))
                {
                    // The writer is bound to doc before Open, so all content added after Open is
                    // sent to this stream. FileMode.Create empties an existing file or creates a
                    // new one.
                    using (PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(PathFile, FileMode.Create)))
                    {
                        doc.Open();

                        // Standard Times-Roman with the ISO-8859-2 Central European code page, so
                        // Polish letters such as ą, ł and ż are encoded. The false argument means
                        // the font is not embedded.
                        BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
                        Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
                        // The bold variant of the same font, used only
                        // for the heading.
                        Font timesBold = new Font(baseFont, 12, Font.BOLD, BaseColor.Black);

                        // These four calls set only document properties. They print nothing on the
                        // page.
                        doc.AddAuthor("PilnujGwarancji");
                        doc.AddCreator("Wygenerowano za pomocą programu PilnujGwarancji");
                        doc.AddKeywords("PG");
                        doc.AddSubject("Reklamacja - naprawa towaru");

                        // Miejscowość, data
                        doc.Add(personAndCityDateParagraph(idPerson, cityPatterns, dataPatterns));

                        // Dane kupującego
                        doc.Add(personDataParagraph(idPerson));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Dane sprzedającego
                        doc.Add(firmParagraph(idFirm));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Treść dokumentu
                        Paragraph reklamacjaNagłówek = new Paragraph("Reklamacja\n", timesBold);
                        // Centring applies to the whole heading paragraph. Its trailing newline
                        // adds one empty line under the word.
                        reklamacjaNagłówek.Alignment = Element.ALIGN_CENTER;
                        doc.Add(reklamacjaNagłówek);

                        doc.Add(nextLines(2));

                        // Loads the equipment row for _idEquipment into this model instance. The
                        // same instance is used again later for GetIdReceipt when the receipt copy
                        // is attached.
                        DataBaseModel _equipment = new DataBaseModel(_DataBase);
                        _equipment.GetSelectedData(_idEquipment);
                        purchaseDateGet = _equipment.PurchaseDate;

                        Paragraph sectionMain = new Paragraph("Niniejszym zawiadamiam, iż zakupiony przeze mnie w dniu ", times);
                        // ToLongDateString uses the current culture of the machine, so the
                        // language and layout of this date depend on the system settings and not
                        // on the Polish letter around it.
                        sectionMain.Add(new Chunk(purchaseDateGet.ToLongDateString()));
                        sectionMain.Add(new Chunk(" towar jest niezgodny z umową. Niezgodność polega na tym, że "));
                        // Trim removes only leading and trailing whitespace. A null description
                        // throws here, inside the try, so the method goes to its catch block and
                        // no success dialog is shown.
                        sectionMain.Add(new Chunk(incompatibilityWithAgreement.Trim()));
                        // A full stop is added only when the description lacks one, so "ekran nie
                        // działa" and "ekran nie działa. " both end in a single full stop. The
                        // check runs on the trimmed text that is printed.
                        if (incompatibilityWithAgreement.Trim().EndsWith("."))
                        {
                            sectionMain.Add(new Chunk(" Niezgodność została stwierdzona w dniu "));
                        }
                        else
                        {
                            // Every final character other than a full stop gets this '. ' prefix,
                            // so 'nie działa!' is printed as 'nie działa!. Niezgodność…'.
                            sectionMain.Add(new Chunk(". Niezgodność została stwierdzona w dniu "));
                        }
                        // The discovery date carries its own closing full stop, and the legal
                        // sentence after it starts with a space, so the chunks join into one
                        // continuous run of prose.
                        sectionMain.Add(new Chunk(incompatibilityWithAgreementDate.ToLongDateString() + "."));
                        // These chunks have no font of their own. Inside the paragraph they take
                        // on the times font, so their Polish characters use the ISO-8859-2 font as
                        // well.
                        sectionMain.Add(new Chunk(" Z uwagi na powyższe żądam, na podstawie art. 8 ust. 1 w zw. z art. 4 ustawy z dnia 27 lipca 2002 r. o szczególnych warunkach sprzedaży konsumenckiej oraz o zmianie kodeksu cywilnego doprowadzenia towaru do stanu zgodnego z umową poprzez nieodpłatną naprawę towaru."));
                        // Justified alignment stretches every line of the body except the last to
                        // the full width between the 55-point margins.
                        sectionMain.Alignment = Element.ALIGN_JUSTIFIED;
                        doc.Add(sectionMain);

                        doc.Add(nextLines(3));

                        // The closing is placed three empty lines below the body.
                        doc.Add(yoursFaithfullyParagraph());

                        // Obsuga stopki
                        addFooterText(writer, times);
                        // The logo is drawn on the same page as the footer text, between the
                        // credit on the left and the page count on the right.
                        addFooterLogo(writer);
                        // While the letter still fits on one page, pdfWriter.PageNumber is 1 here,
                        // so page 1 reads 'Strona 1 z 1', or 'Strona 1 z 2' when a receipt copy
                        // follows.
                        addFooterPages(writer, times, numberOfPages);
                        
                        // Załączniki do pisma
                        if (addAttachmentsCopyReceipt)
                        {
                            // The attachment list is added after the footer calls but still flows
                            // onto page 1 as ordinary content. The footer was drawn at fixed
                            // coordinates, so the order of these calls does not move it.
                            doc.Add(nextLines(2));
                            // załączniki
                            doc.Add(addAttachmentsParagraph());
                            // załączniki element 1
                            doc.Add(addCopyReceipt());

                            // Dodawanie nowej strony dla kopi paragonu
                            doc.NewPage();
                            // This heading is the first content on the new page, directly above
                            // the receipt image.
                            doc.Add(addCopyReceiptNewPage());
                            // The receipt is found through the equipment record. GetIdReceipt
                            // gives the receipt id for _idEquipment, GetReceipt returns the stored
                            // data, and Image.GetInstance decodes that data into an image.
                            ReceiptDataBaseModel _receipt = new ReceiptDataBaseModel(_DataBase);
                            iTextSharp.text.Image _image = iTextSharp.text.Image.GetInstance(_receipt.GetReceipt(_equipment.GetIdReceipt(_idEquipment)));
                            // ScaleToFit keeps the aspect ratio. For example, an image with a
                            // native size of 1200 by 1600 points is scaled by min(300/1200,
                            // 250/1600) = 0.15625 and becomes 187.5 by 250.
                            _image.ScaleToFit(300, 250);
                            _image.Alignment = Element.ALIGN_CENTER;
                            doc.Add(_image);

                            // Obsuga stopki
                            addFooterText(writer, times);
                            // These calls now run on page 2, so the helpers print a second logo
                            // and 'Strona 2 z 2'.
                            addFooterLogo(writer);
                            addFooterPages(writer, times, numberOfPages);
                        }

                        // Close finishes the PDF structure. The success dialog below runs only
                        // after both using blocks have disposed the writer and the document.
                        doc.Close();
                    }
                }
                // ShowDialog is modal, so the generator returns only after the user closes the
                // message. The two nulls leave the context and the window settings at their
                // defaults.
                ViewModels.MessageBoxViewModel messageBoxViewModel = new ViewModels.MessageBoxViewModel("Dokument został wygenerowany pomyślnie", "Generowanie dokumentu", MessageBoxModel.Info);
                _windowManager.ShowDialog(messageBoxViewModel, null, null);
            }
            catch (Exception ex)
            {
                // Each generator passes its own code (P066 here), so a saved problem shows which
                // kind of letter failed. No dialog is shown on this path.
                TryProblems problems = new TryProblems(ex, "P066");
                problems.Save();
            }
        }

        /// <summary>
        /// Same layout and flow as ComplaintWithRepair. Only the body wording differs: it speaks of
        /// a defect (wada) and bases the repair demand on art. 561 § 1 of the civil code instead of
        /// the 2002 act. A change to the shared layout has to be repeated in all six generators.
        /// </summary>
        public void ComplaintWithRepairNewLaw(int idPerson, int idFirm,
            string cityPatterns, DateTime dataPatterns, int _idEquipment,
            bool addAttachments, bool addAttachmentsCopyReceipt,
            string incompatibilityWithAgreement, DateTime incompatibilityWithAgreementDate)
        {
            DateTime purchaseDateGet;

            // As in every generator, the page count depends only on whether the receipt copy is
            // requested.
            int numberOfPages = 1;
            if (addAttachmentsCopyReceipt)
            {
                numberOfPages++;
            }

            // Rozpoczęcie pisania pdf
            try
            {
                using (Document doc = new Document(PageSize.A4, 55, 55, 50, 50))
                {
                    using (PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(PathFile, FileMode.Create)))
                    {
                        doc.Open();

                        // Each generator and each paragraph helper creates its own BaseFont with
                        // the same name and encoding, so text from the generator and from the
                        // helpers looks the same.
                        BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
                        Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
                        Font timesBold = new Font(baseFont, 12, Font.BOLD, BaseColor.Black);

                        doc.AddAuthor("PilnujGwarancji");
                        doc.AddCreator("Wygenerowano za pomocą programu PilnujGwarancji");
                        doc.AddKeywords("PG");
                        // The metadata subject is the same as in ComplaintWithRepair, so only the
                        // body text tells the two repair letters apart.
                        doc.AddSubject("Reklamacja - naprawa towaru");

                        // Miejscowość, data
                        doc.Add(personAndCityDateParagraph(idPerson, cityPatterns, dataPatterns));

                        // Dane kupującego
                        doc.Add(personDataParagraph(idPerson));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Dane sprzedającego
                        doc.Add(firmParagraph(idFirm));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Treść dokumentu
                        Paragraph reklamacjaNagłówek = new Paragraph("Reklamacja\n", timesBold);
                        reklamacjaNagłówek.Alignment = Element.ALIGN_CENTER;
                        doc.Add(reklamacjaNagłówek);

                        doc.Add(nextLines(2));

                        DataBaseModel _equipment = new DataBaseModel(_DataBase);
                        _equipment.GetSelectedData(_idEquipment);
                        // The purchase date is read after the page header has already been added,
                        // so a failed lookup throws while the document is open and ends in the
                        // catch block.
                        purchaseDateGet = _equipment.PurchaseDate;

                        Paragraph sectionMain = new Paragraph("Niniejszym zawiadamiam, iż zakupiony przeze mnie w dniu ", times);
                        sectionMain.Add(new Chunk(purchaseDateGet.ToLongDateString()));
                        // The civil-code variants use the word 'wada' (defect) where the 2002-act
                        // variants say 'niezgodny z umową' and 'Niezgodność'.
                        sectionMain.Add(new Chunk(" towar jest wadliwy. Stwierdzona wada polega na tym, że "));
                        sectionMain.Add(new Chunk(incompatibilityWithAgreement.Trim()));
                        // Same full-stop rule as in ComplaintWithRepair, checked on the trimmed
                        // text.
                        if (incompatibilityWithAgreement.Trim().EndsWith("."))
                        {
                            sectionMain.Add(new Chunk(" Wada została stwierdzona w dniu "));
                        }
                        else
                        {
                            sectionMain.Add(new Chunk(". Wada została stwierdzona w dniu "));
                        }
                        sectionMain.Add(new Chunk(incompatibilityWithAgreementDate.ToLongDateString() + "."));
                        // Apart from the subject and the error code, this closing sentence is the
                        // only difference between this method and ComplaintWithExchangeNewLaw.
                        sectionMain.Add(new Chunk(" Z uwagi na powyższe, na podstawie art. 561 § 1 kodeksu cywilnego, żądam usunięcia wad poprzez dokonanie naprawy towaru."));
                        sectionMain.Alignment = Element.ALIGN_JUSTIFIED;
                        doc.Add(sectionMain);

                        doc.Add(nextLines(3));

                        doc.Add(yoursFaithfullyParagraph());

                        // Obsuga stopki
                        addFooterText(writer, times);
                        addFooterLogo(writer);
                        // The times font is passed in so the footer helpers can reuse its BaseFont
                        // at 9 points.
                        addFooterPages(writer, times, numberOfPages);

                        // Załączniki do pisma
                        if (addAttachmentsCopyReceipt)
                        {
                            doc.Add(nextLines(2));
                            // załączniki
                            doc.Add(addAttachmentsParagraph());
                            // załączniki element 1
                            doc.Add(addCopyReceipt());

                            // Dodawanie nowej strony dla kopi paragonu
                            doc.NewPage();
                            doc.Add(addCopyReceiptNewPage());
                            ReceiptDataBaseModel _receipt = new ReceiptDataBaseModel(_DataBase);
                            iTextSharp.text.Image _image = iTextSharp.text.Image.GetInstance(_receipt.GetReceipt(_equipment.GetIdReceipt(_idEquipment)));
                            _image.ScaleToFit(300, 250);
                            _image.Alignment = Element.ALIGN_CENTER;
                            // The image is centred between the page margins under the 'Kopia
                            // paragonu:' heading.
                            doc.Add(_image);

                            // Obsuga stopki
                            addFooterText(writer, times);
                            addFooterLogo(writer);
                            addFooterPages(writer, times, numberOfPages);
                        }
                        doc.Close();
                    }
                }
                ViewModels.MessageBoxViewModel messageBoxViewModel = new ViewModels.MessageBoxViewModel("Dokument został wygenerowany pomyślnie", "Generowanie dokumentu", MessageBoxModel.Info);
                _windowManager.ShowDialog(messageBoxViewModel, null, null);
            }
            catch (Exception ex)
            {
                // P067 identifies this civil-code repair letter in saved problems.
                TryProblems problems = new TryProblems(ex, "P067");
                problems.Save();
            }
        }
        // ************************************************************************************************************

        // wymiana ****************************************************************************************************
        public void ComplaintWithExchangeNewLaw(int idPerson, int idFirm,
            string cityPatterns, DateTime dataPatterns, int _idEquipment,
            bool addAttachments, bool addAttachmentsCopyReceipt,
            string incompatibilityWithAgreement, DateTime incompatibilityWithAgreementDate)
        {
            // Exchange demand under the civil code. It follows the same flow as the repair
            // generators, but its subject is 'wymiana towaru' and its closing sentence demands
            // replacement with goods free of defects. Its error code is P068.
            DateTime purchaseDateGet;

            int numberOfPages = 1;
            if (addAttachmentsCopyReceipt)
            {
                numberOfPages++;
            }

            // Rozpoczęcie pisania pdf
            try
            {
                using (Document doc = new Document(PageSize.A4, 55, 55, 50, 50))
                {
                    using (PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(PathFile, FileMode.Create)))
                    {
                        // Nothing can be added to doc before Open. All the paragraph calls below
                        // depend on this call coming first.
                        doc.Open();

                        BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
                        // The same regular font is later passed to the footer helpers, which use
                        // only its BaseFont at a smaller size.
                        Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
                        Font timesBold = new Font(baseFont, 12, Font.BOLD, BaseColor.Black);

                        doc.AddAuthor("PilnujGwarancji");
                        doc.AddCreator("Wygenerowano za pomocą programu PilnujGwarancji");
                        doc.AddKeywords("PG");
                        // The exchange letters use 'Reklamacja - wymiana towaru' as subject, while
                        // the repair letters use 'naprawa towaru'.
                        doc.AddSubject("Reklamacja - wymiana towaru");


                        // Miejscowość, data
                        doc.Add(personAndCityDateParagraph(idPerson, cityPatterns, dataPatterns));

                        // Dane kupującego
                        doc.Add(personDataParagraph(idPerson));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Dane sprzedającego
                        doc.Add(firmParagraph(idFirm));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Treść dokumentu
                        Paragraph reklamacjaNagłówek = new Paragraph("Reklamacja\n", timesBold);
                        reklamacjaNagłówek.Alignment = Element.ALIGN_CENTER;
                        doc.Add(reklamacjaNagłówek);

                        doc.Add(nextLines(2));

                        DataBaseModel _equipment = new DataBaseModel(_DataBase);
                        _equipment.GetSelectedData(_idEquipment);
                        // PurchaseDate is read right after GetSelectedData and is printed in the
                        // current culture's long date format.
                        purchaseDateGet = _equipment.PurchaseDate;

                        Paragraph sectionMain = new Paragraph("Niniejszym zawiadamiam, iż zakupiony przeze mnie w dniu ", times);
                        sectionMain.Add(new Chunk(purchaseDateGet.ToLongDateString()));
                        sectionMain.Add(new Chunk(" towar jest wadliwy. Stwierdzona wada polega na tym, że "));
                        sectionMain.Add(new Chunk(incompatibilityWithAgreement.Trim()));
                        // Only the final character is checked: 'np.' ends in '.' and gets no extra
                        // full stop, while 'ok?' gets '. ' added after it.
                        if (incompatibilityWithAgreement.Trim().EndsWith("."))
                        {
                            sectionMain.Add(new Chunk(" Wada została stwierdzona w dniu "));
                        }
                        else
                        {
                            sectionMain.Add(new Chunk(". Wada została stwierdzona w dniu "));
                        }
                        sectionMain.Add(new Chunk(incompatibilityWithAgreementDate.ToLongDateString() + "."));
                        // The demand asks for the goods to be replaced with ones free of defects,
                        // based on art. 561 § 1 of the civil code.
                        sectionMain.Add(new Chunk(" Z uwagi na powyższe, na podstawie art. 561 § 1 kodeksu cywilnego, żądam usunięcia wad poprzez dokonanie wymiany towaru na wolną od wad."));
                        sectionMain.Alignment = Element.ALIGN_JUSTIFIED;
                        doc.Add(sectionMain);

                        doc.Add(nextLines(3));

                        doc.Add(yoursFaithfullyParagraph());

                        // Obsuga stopki
                        addFooterText(writer, times);
                        addFooterLogo(writer);
                        addFooterPages(writer, times, numberOfPages);
                        
                        // Załączniki do pisma
                        if (addAttachmentsCopyReceipt)
                        {
                            doc.Add(nextLines(2));
                            // załączniki
                            doc.Add(addAttachmentsParagraph());
                            // załączniki element 1
                            doc.Add(addCopyReceipt());

                            // Dodawanie nowej strony dla kopi paragonu
                            doc.NewPage();
                            doc.Add(addCopyReceiptNewPage());
                            ReceiptDataBaseModel _receipt = new ReceiptDataBaseModel(_DataBase);
                            // The chain GetIdReceipt → GetReceipt → GetInstance runs only when
                            // addAttachmentsCopyReceipt is true. Without a receipt copy, no
                            // receipt data is read.
                            iTextSharp.text.Image _image = iTextSharp.text.Image.GetInstance(_receipt.GetReceipt(_equipment.GetIdReceipt(_idEquipment)));
                            _image.ScaleToFit(300, 250);
                            _image.Alignment = Element.ALIGN_CENTER;
                            doc.Add(_image);

                            // Obsuga stopki
                            addFooterText(writer, times);
                            addFooterLogo(writer);
                            addFooterPages(writer, times, numberOfPages);
                        }

                        doc.Close();
                    }
                }
                ViewModels.MessageBoxViewModel messageBoxViewModel = new ViewModels.MessageBoxViewModel("Dokument został wygenerowany pomyślnie", "Generowanie dokumentu", MessageBoxModel.Info);
                // Reached only when both using blocks have finished without throwing.
                _windowManager.ShowDialog(messageBoxViewModel, null, null);
            }
            catch (Exception ex)
            {
                // P068 marks a failure in the civil-code exchange letter.
                TryProblems problems = new TryProblems(ex, "P068");
                problems.Save();
            }
        }

        /// <summary>
        /// Exchange demand under the 2002 act. It has the same nonconformity wording as
        /// ComplaintWithRepair and differs from it only in the metadata subject, the final demand
        /// for replacement with new goods and the error code P069.
        /// </summary>
        public void ComplaintWithExchange(int idPerson, int idFirm,
            string cityPatterns, DateTime dataPatterns, int _idEquipment,
            bool addAttachments, bool addAttachmentsCopyReceipt,
            string incompatibilityWithAgreement, DateTime incompatibilityWithAgreementDate)
        {
            DateTime purchaseDateGet;

            int numberOfPages = 1;
            if (addAttachmentsCopyReceipt)
            {
                numberOfPages++;
            }

            // Rozpoczęcie pisania pdf
            try
            {
                // Same page size and margins as in every other generator, so all letters share one
                // layout.
                using (Document doc = new Document(PageSize.A4, 55, 55, 50, 50))
                {
                    using (PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(PathFile, FileMode.Create)))
                    {
                        doc.Open();

                        BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
                        Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
                        Font timesBold = new Font(baseFont, 12, Font.BOLD, BaseColor.Black);

                        doc.AddAuthor("PilnujGwarancji");
                        doc.AddCreator("Wygenerowano za pomocą programu PilnujGwarancji");
                        doc.AddKeywords("PG");
                        // Same subject as ComplaintWithExchangeNewLaw. The body text is what tells
                        // the two exchange letters apart.
                        doc.AddSubject("Reklamacja - wymiana towaru");


                        // Miejscowość, data
                        doc.Add(personAndCityDateParagraph(idPerson, cityPatterns, dataPatterns));

                        // Dane kupującego
                        doc.Add(personDataParagraph(idPerson));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Dane sprzedającego
                        doc.Add(firmParagraph(idFirm));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Treść dokumentu
                        Paragraph reklamacjaNagłówek = new Paragraph("Reklamacja\n", timesBold);
                        reklamacjaNagłówek.Alignment = Element.ALIGN_CENTER;
                        doc.Add(reklamacjaNagłówek);

                        doc.Add(nextLines(2));

                        DataBaseModel _equipment = new DataBaseModel(_DataBase);
                        _equipment.GetSelectedData(_idEquipment);
                        purchaseDateGet = _equipment.PurchaseDate;

                        Paragraph sectionMain = new Paragraph("Niniejszym zawiadamiam, iż zakupiony przeze mnie w dniu ", times);
                        sectionMain.Add(new Chunk(purchaseDateGet.ToLongDateString()));
                        sectionMain.Add(new Chunk(" towar jest niezgodny z umową. Niezgodność polega na tym, że "));
                        sectionMain.Add(new Chunk(incompatibilityWithAgreement.Trim()));
                        if (incompatibilityWithAgreement.Trim().EndsWith("."))
                        {
                            sectionMain.Add(new Chunk(" Niezgodność została stwierdzona w dniu "));
                        }
                        else
                        {
                            sectionMain.Add(new Chunk(". Niezgodność została stwierdzona w dniu "));
                        }
                        sectionMain.Add(new Chunk(incompatibilityWithAgreementDate.ToLongDateString() + "."));
                        // The demand to bring the goods into conformity by exchanging them for new
                        // ones is based on art. 8 ust. 1 in connection with art. 4 of the 2002
                        // act.
                        sectionMain.Add(new Chunk(" Z uwagi na powyższe żądam, na podstawie art. 8 ust. 1 w zw. z art. 4 ustawy z dnia 27 lipca 2002 r. o szczególnych warunkach sprzedaży konsumenckiej oraz o zmianie kodeksu cywilnego doprowadzenia towaru do stanu zgodnego z umową poprzez wymianę towaru na nowy."));
                        sectionMain.Alignment = Element.ALIGN_JUSTIFIED;
                        doc.Add(sectionMain);

                        doc.Add(nextLines(3));

                        doc.Add(yoursFaithfullyParagraph());

                        // Obsuga stopki
                        addFooterText(writer, times);
                        addFooterLogo(writer);
                        // The footer for page 1 is drawn before the optional receipt page exists,
                        // so the page number is read while page 1 is still current.
                        addFooterPages(writer, times, numberOfPages);

                        // Załączniki do pisma
                        if (addAttachmentsCopyReceipt)
                        {
                            doc.Add(nextLines(2));
                            // załączniki
                            doc.Add(addAttachmentsParagraph());
                            // załączniki element 1
                            doc.Add(addCopyReceipt());

                            // Dodawanie nowej strony dla kopi paragonu
                            doc.NewPage();
                            doc.Add(addCopyReceiptNewPage());
                            ReceiptDataBaseModel _receipt = new ReceiptDataBaseModel(_DataBase);
                            // The image is added to page 2 after NewPage. Its decoded size decides
                            // how ScaleToFit shrinks it.
                            iTextSharp.text.Image _image = iTextSharp.text.Image.GetInstance(_receipt.GetReceipt(_equipment.GetIdReceipt(_idEquipment)));
                            _image.ScaleToFit(300, 250);
                            _image.Alignment = Element.ALIGN_CENTER;
                            doc.Add(_image);

                            // Obsuga stopki
                            addFooterText(writer, times);
                            addFooterLogo(writer);
                            addFooterPages(writer, times, numberOfPages);
                        }
                        doc.Close();
                    }
                }
                ViewModels.MessageBoxViewModel messageBoxViewModel = new ViewModels.MessageBoxViewModel("Dokument został wygenerowany pomyślnie", "Generowanie dokumentu", MessageBoxModel.Info);
                _windowManager.ShowDialog(messageBoxViewModel, null, null);
            }
            catch (Exception ex)
            {
                // P069 marks a failure in the 2002-act exchange letter.
                TryProblems problems = new TryProblems(ex, "P069");
                problems.Save();
            }
        }
        // ************************************************************************************************************

        // obniżenie ceny ****************************************************************************************************
        public void LoweringCommodityPrice(int idPerson, int idFirm,
            string cityPatterns, DateTime dataPatterns, int _idEquipment,
            bool addAttachments, bool addAttachmentsCopyReceipt,
            string incompatibilityWithAgreement, DateTime incompatibilityWithAgreementDate,
            string inconveniences,
            string commodityPriceOn, string inWords, string accountNumber)
        {
            // Price-reduction demand under the 2002 act. Besides the nonconformity description, it
            // needs inconveniences (why repair or exchange would burden the buyer), the amount in
            // digits and in words, and an account number. All four strings are trimmed and printed
            // as given, with no numeric or format check, and a null in any of them throws inside
            // the try.
            DateTime purchaseDateGet;

            int numberOfPages = 1;
            if (addAttachmentsCopyReceipt)
            {
                numberOfPages++;
            }

            // Rozpoczęcie pisania pdf
            try
            {
                using (Document doc = new Document(PageSize.A4, 55, 55, 50, 50))
                {
                    using (PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(PathFile, FileMode.Create)))
                    {
                        doc.Open();

                        BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
                        Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
                        Font timesBold = new Font(baseFont, 12, Font.BOLD, BaseColor.Black);

                        doc.AddAuthor("PilnujGwarancji");
                        doc.AddCreator("Wygenerowano za pomocą programu PilnujGwarancji");
                        doc.AddKeywords("PG");
                        // The subject names the price reduction, but the page heading below still
                        // reads 'Reklamacja'.
                        doc.AddSubject("Reklamacja - obniżenie ceny");


                        // Miejscowość, data
                        doc.Add(personAndCityDateParagraph(idPerson, cityPatterns, dataPatterns));

                        // Dane kupującego
                        doc.Add(personDataParagraph(idPerson));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Dane sprzedającego
                        doc.Add(firmParagraph(idFirm));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Treść dokumentu
                        Paragraph reklamacjaNagłówek = new Paragraph("Reklamacja\n", timesBold);
                        reklamacjaNagłówek.Alignment = Element.ALIGN_CENTER;
                        doc.Add(reklamacjaNagłówek);

                        doc.Add(nextLines(2));

                        DataBaseModel _equipment = new DataBaseModel(_DataBase);
                        _equipment.GetSelectedData(_idEquipment);
                        purchaseDateGet = _equipment.PurchaseDate;

                        Paragraph sectionMain = new Paragraph("Niniejszym zawiadamiam, iż zakupiony przeze mnie w dniu ", times);
                        sectionMain.Add(new Chunk(purchaseDateGet.ToLongDateString()));
                        sectionMain.Add(new Chunk(" towar jest niezgodny z umową. Niezgodność polega na tym, że "));
                        sectionMain.Add(new Chunk(incompatibilityWithAgreement.Trim()));
                        if (incompatibilityWithAgreement.Trim().EndsWith("."))
                        {
                            sectionMain.Add(new Chunk(" Niezgodność została stwierdzona w dniu "));
                        }
                        else
                        {
                            sectionMain.Add(new Chunk(". Niezgodność została stwierdzona w dniu "));
                        }
                        sectionMain.Add(new Chunk(incompatibilityWithAgreementDate.ToLongDateString() + "."));
                        // This sentence exists only in this generator. It gives the reason why
                        // repair or exchange would cause significant inconvenience, which the
                        // reduction demand under art. 8 ust. 4 relies on.
                        sectionMain.Add(new Chunk(" Charakter wskazanej niezgodności powoduje, że naprawa i wymiana towaru narażałyby mnie na znaczne niedogodności polegające na tym, że "));
                        sectionMain.Add(new Chunk(inconveniences.Trim()));
                        // The inconveniences text gets the same single-full-stop handling as the
                        // description and chooses between two legal sentences that differ only in
                        // their leading '. '.
                        if (inconveniences.Trim().EndsWith("."))
                        {
                            sectionMain.Add(new Chunk(" Z uwagi na powyższe, na podstawie art. 8 ust. 4 w zw. z art. 4 ustawy z dnia 27 lipca 2002 r. o szczególnych warunkach sprzedaży konsumenckiej oraz o zmianie kodeksu cywilnego, żądam obniżenia ceny towaru o kwotę "));
                        }
                        else
                        {
                            sectionMain.Add(new Chunk(". Z uwagi na powyższe, na podstawie art. 8 ust. 4 w zw. z art. 4 ustawy z dnia 27 lipca 2002 r. o szczególnych warunkach sprzedaży konsumenckiej oraz o zmianie kodeksu cywilnego, żądam obniżenia ceny towaru o kwotę "));
                        }

                        // Trace: commodityPriceOn ' 150,00 ' and inWords 'sto pięćdziesiąt' are
                        // printed as '150,00 zł (słownie: sto pięćdziesiąt ), która…'. The space
                        // before the bracket comes from the literal text.
                        sectionMain.Add(new Chunk(commodityPriceOn.Trim()));
                        sectionMain.Add(new Chunk(" zł (słownie: "));
                        sectionMain.Add(new Chunk(inWords.Trim()));
                        sectionMain.Add(new Chunk(" ), która stanowi różnicę pomiędzy ceną towaru zgodnego z umową i ceną towaru, który charakteryzuje się wskazaną powyżej niezgodnością. Proszę o zwrot podanej kwoty na konto "));
                        // The account number is printed exactly as typed after trimming, so any
                        // spaces or grouping inside it are kept.
                        sectionMain.Add(new Chunk(accountNumber.Trim()));
                        // The 7-day refund deadline is fixed text and is not taken from any
                        // parameter.
                        sectionMain.Add(new Chunk(" w terminie 7 dni od dnia doręczenia niniejszego pisma."));
                        sectionMain.Alignment = Element.ALIGN_JUSTIFIED;
                        doc.Add(sectionMain);

                        doc.Add(nextLines(3));

                        doc.Add(yoursFaithfullyParagraph());

                        // Obsuga stopki
                        addFooterText(writer, times);
                        addFooterLogo(writer);
                        addFooterPages(writer, times, numberOfPages);
                        
                        // Załączniki do pisma
                        if (addAttachmentsCopyReceipt)
                        {
                            doc.Add(nextLines(2));
                            // załączniki
                            doc.Add(addAttachmentsParagraph());
                            // załączniki element 1
                            doc.Add(addCopyReceipt());

                            // Dodawanie nowej strony dla kopi paragonu
                            doc.NewPage();
                            doc.Add(addCopyReceiptNewPage());
                            ReceiptDataBaseModel _receipt = new ReceiptDataBaseModel(_DataBase);
                            iTextSharp.text.Image _image = iTextSharp.text.Image.GetInstance(_receipt.GetReceipt(_equipment.GetIdReceipt(_idEquipment)));
                            _image.ScaleToFit(300, 250);
                            _image.Alignment = Element.ALIGN_CENTER;
                            doc.Add(_image);

                            // Obsuga stopki
                            addFooterText(writer, times);
                            addFooterLogo(writer);
                            addFooterPages(writer, times, numberOfPages);
                        }

                        doc.Close();
                    }
                }
                ViewModels.MessageBoxViewModel messageBoxViewModel = new ViewModels.MessageBoxViewModel("Dokument został wygenerowany pomyślnie", "Generowanie dokumentu", MessageBoxModel.Info);
                _windowManager.ShowDialog(messageBoxViewModel, null, null);
            }
            catch (Exception ex)
            {
                // P070 marks a failure in the 2002-act price-reduction letter.
                TryProblems problems = new TryProblems(ex, "P070");
                problems.Save();
            }
        }

        /// <summary>
        /// Civil-code variant of the price reduction. It takes no inconveniences argument and
        /// titles the page 'Oświadczenie o obniżeniu ceny towaru' instead of 'Reklamacja'. Its body
        /// is a declaration under art. 560 § 1 that the buyer lowers the price, not a demand. The
        /// amount, the words and the account number are handled as in LoweringCommodityPrice.
        /// </summary>
        public void LoweringCommodityPriceNewLaw(int idPerson, int idFirm,
            string cityPatterns, DateTime dataPatterns, int _idEquipment,
            bool addAttachments, bool addAttachmentsCopyReceipt,
            string incompatibilityWithAgreement, DateTime incompatibilityWithAgreementDate,
            string commodityPriceOn, string inWords, string accountNumber)
        {
            DateTime purchaseDateGet;

            int numberOfPages = 1;
            if (addAttachmentsCopyReceipt)
            {
                numberOfPages++;
            }

            // Rozpoczęcie pisania pdf
            try
            {
                using (Document doc = new Document(PageSize.A4, 55, 55, 50, 50))
                {
                    using (PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(PathFile, FileMode.Create)))
                    {
                        doc.Open();

                        BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
                        Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
                        Font timesBold = new Font(baseFont, 12, Font.BOLD, BaseColor.Black);

                        doc.AddAuthor("PilnujGwarancji");
                        doc.AddCreator("Wygenerowano za pomocą programu PilnujGwarancji");
                        doc.AddKeywords("PG");
                        // The subject matches the page heading set below, unlike the other five
                        // generators, whose heading is 'Reklamacja'.
                        doc.AddSubject("Oświadczenie o obniżeniu ceny towaru");
                        // Miejscowość, data
                        doc.Add(personAndCityDateParagraph(idPerson, cityPatterns, dataPatterns));

                        // Dane kupującego
                        doc.Add(personDataParagraph(idPerson));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Dane sprzedającego
                        doc.Add(firmParagraph(idFirm));

                        // Przerwa pomiędzy danymi
                        doc.Add(nextLines(3));

                        // Treść dokumentu
                        Paragraph reklamacjaNagłówek = new Paragraph("Oświadczenie o obniżeniu ceny towaru\n", timesBold);
                        // The heading is centred like 'Reklamacja' in the other letters. Only its
                        // text differs.
                        reklamacjaNagłówek.Alignment = Element.ALIGN_CENTER;
                        doc.Add(reklamacjaNagłówek);

                        doc.Add(nextLines(2));

                        DataBaseModel _equipment = new DataBaseModel(_DataBase);
                        _equipment.GetSelectedData(_idEquipment);
                        purchaseDateGet = _equipment.PurchaseDate;

                        Paragraph sectionMain = new Paragraph("Niniejszym zawiadamiam, iż zakupiony przeze mnie w dniu ", times);
                        sectionMain.Add(new Chunk(purchaseDateGet.ToLongDateString()));
                        sectionMain.Add(new Chunk(" towar jest wadliwy. Stwierdzona wada polega na tym, że "));
                        sectionMain.Add(new Chunk(incompatibilityWithAgreement.Trim()));
                        if (incompatibilityWithAgreement.Trim().EndsWith("."))
                        {
                            sectionMain.Add(new Chunk(" Wada została stwierdzona w dniu "));
                        }
                        else
                        {
                            sectionMain.Add(new Chunk(". Wada została stwierdzona w dniu "));
                        }
                        sectionMain.Add(new Chunk(incompatibilityWithAgreementDate.ToLongDateString() + "."));
                        // The declaration itself: under art. 560 § 1 of the civil code the buyer
                        // states that the price is lowered by the amount that follows.
                        sectionMain.Add(new Chunk(" Z uwagi na powyższe, na podstawie art. 560 § 1 kodeksu cywilnego, oświadczam, że obniżam cenę towaru o kwotę "));
                        sectionMain.Add(new Chunk(commodityPriceOn.Trim()));
                        sectionMain.Add(new Chunk(" zł (słownie: "));
                        sectionMain.Add(new Chunk(inWords.Trim()));
                        // This sentence speaks of 'wadliwością' where the 2002-act variant says
                        // 'niezgodnością', to match the defect wording earlier in this letter.
                        sectionMain.Add(new Chunk(" ), która stanowi różnicę pomiędzy ceną towaru zgodnego z umową i ceną towaru, który charakteryzuje się wskazaną powyżej wadliwością. Proszę o zwrot podanej kwoty na konto "));
                        sectionMain.Add(new Chunk(accountNumber.Trim()));
                        sectionMain.Add(new Chunk(" w terminie 7 dni od dnia doręczenia niniejszego pisma."));
                        sectionMain.Alignment = Element.ALIGN_JUSTIFIED;
                        doc.Add(sectionMain);

                        doc.Add(nextLines(3));

                        doc.Add(yoursFaithfullyParagraph());

                        // Obsuga stopki
                        addFooterText(writer, times);
                        addFooterLogo(writer);
                        // With a receipt copy, lastPage is 2, so this first footer reads 'Strona 1
                        // z 2'.
                        addFooterPages(writer, times, numberOfPages);

                        // Załączniki do pisma
                        if (addAttachmentsCopyReceipt)
                        {
                            doc.Add(nextLines(2));
                            // załączniki
                            doc.Add(addAttachmentsParagraph());
                            // załączniki element 1
                            doc.Add(addCopyReceipt());

                            // Dodawanie nowej strony dla kopi paragonu
                            doc.NewPage();
                            doc.Add(addCopyReceiptNewPage());
                            ReceiptDataBaseModel _receipt = new ReceiptDataBaseModel(_DataBase);
                            iTextSharp.text.Image _image = iTextSharp.text.Image.GetInstance(_receipt.GetReceipt(_equipment.GetIdReceipt(_idEquipment)));
                            _image.ScaleToFit(300, 250);
                            _image.Alignment = Element.ALIGN_CENTER;
                            doc.Add(_image);

                            // Obsuga stopki
                            addFooterText(writer, times);
                            addFooterLogo(writer);
                            addFooterPages(writer, times, numberOfPages);
                        }

                        doc.Close();
                    }
                }
                ViewModels.MessageBoxViewModel messageBoxViewModel = new ViewModels.MessageBoxViewModel("Dokument został wygenerowany pomyślnie", "Generowanie dokumentu", MessageBoxModel.Info);
                _windowManager.ShowDialog(messageBoxViewModel, null, null);
            }
            catch (Exception ex)
            {
                // P071 marks a failure in the civil-code price-reduction letter.
                TryProblems problems = new TryProblems(ex, "P071");
                problems.Save();
            }
        }
        // ************************************************************************************************************

        private PdfContentByte addFooterText(PdfWriter pdfWriter, Font times)
        {
            // Writes the credit line at 9 points with the letter's BaseFont. DirectContent draws
            // on whichever page is current when this runs, using coordinates in points from the
            // bottom-left corner, so a call after NewPage marks the new page.
            PdfContentByte cb = pdfWriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(times.BaseFont, 9);
            // At x 50, y 35 the text starts just left of the 55-point text margin and sits below
            // the 50-point bottom margin.
            cb.SetTextMatrix(50, 35); //ustawia odległość od krawędzi pdf
            cb.ShowText("Wygenerowano za pomocą PilnujGwarancji");
            cb.EndText();
            return cb;
        }
        /// <summary>
        /// Loads pg_duzy.png from the application's WPF resources through a pack URI, copies it
        /// into a byte array and places it at a fixed position on the current page. It needs a
        /// running WPF application that contains this resource. If loading fails, the exception
        /// goes to the calling generator's catch block.
        /// </summary>
        private PdfContentByte addFooterLogo(PdfWriter pdfWriter)
        {
            PdfContentByte cb = pdfWriter.DirectContent;
            cb.BeginText();
            Uri resourceUri = new Uri("pack://application:,,,/Views/pg_duzy.png", UriKind.RelativeOrAbsolute);
            System.Windows.Resources.StreamResourceInfo sri = System.Windows.Application.GetResourceStream(resourceUri);
            MemoryStream imageStream = new MemoryStream();
            // Copying the resource stream into a MemoryStream gives Image.GetInstance a complete
            // byte array to decode.
            sri.Stream.CopyTo(imageStream);
            byte[] _image = imageStream.ToArray();
            iTextSharp.text.Image myImage = iTextSharp.text.Image.GetInstance(_image);
            // The lower-left corner is placed at (275, 15). Within the 50-point fit box, the logo
            // covers at most x 275 to 325, near the middle of the 595-point A4 width.
            myImage.SetAbsolutePosition(275, 15); //określa położenie logo
            // ScaleToFit keeps the aspect ratio, so only the longer side of the logo reaches 50
            // points.
            myImage.ScaleToFit(50, 50); //określa rozmiar logo
            cb.AddImage(myImage);
            cb.EndText();
            return cb;
        }
        /// <summary>
        /// Prints 'Strona n z N' at the bottom right. n is pdfWriter.PageNumber at the moment of
        /// the call and N is lastPage as passed in. Because n is read at call time, the generators
        /// call this after each page's content: once after the letter body and again after the
        /// receipt image.
        /// </summary>
        private PdfContentByte addFooterPages(PdfWriter pdfWriter, Font times, int lastPage)
        {
            PdfContentByte cb = pdfWriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(times.BaseFont, 9);
            // x 480 leaves room for a short label such as 'Strona 2 z 2' at 9 points before the
            // right edge of the page.
            cb.SetTextMatrix(480, 35); //ustawia odległość od krawędzi pdf
            cb.ShowText("Strona " + pdfWriter.PageNumber + " z " + lastPage + "");
            cb.EndText();
            return cb;
        }
        /// <summary>
        /// First line of every letter: the buyer's full name on the left, with 'place, long date'
        /// pushed to the right on the same line. GetPerson fills the seven strings through ref
        /// parameters, and only the name parts are used here.
        /// </summary>
        private Paragraph personAndCityDateParagraph(int idPerson, string cityPatterns, DateTime dataPatterns)
        {
            string firstName = "";
            string surname = "";
            string address = "";
            string post = "";
            string city = "";
            string phone = "";
            string email = "";
            PersonDataBaseModel _person = new PersonDataBaseModel(_DataBase);
            _person.GetPerson(idPerson, ref firstName, ref surname, ref address, ref post, ref city, ref email, ref phone);
            // Font
            BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
            Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
            // Miejscowość i data
            Chunk glue = new Chunk(new VerticalPositionMark());
            Paragraph paragraphPersonCityAndDate = new Paragraph(firstName + " " + surname, times);
            paragraphPersonCityAndDate.Add(glue);
            // Trace: cityPatterns 'Kraków' gives 'Kraków, ' followed by dataPatterns in the
            // current culture's long date format.
            paragraphPersonCityAndDate.Add(new Chunk(cityPatterns + ", " + dataPatterns.ToLongDateString()));
            return paragraphPersonCityAndDate;
        }
        /// <summary>
        /// Buyer block under the first line: street, then postal code and city, then optional phone
        /// and e-mail lines. It reads the person record again, separately from
        /// personAndCityDateParagraph, and creates its own font.
        /// </summary>
        private Paragraph personDataParagraph(int idPerson)
        {
            string firstName = "";
            string surname = "";
            string address = "";
            string post = "";
            string city = "";
            string phone = "";
            string email = "";
            PersonDataBaseModel _person = new PersonDataBaseModel(_DataBase);
            _person.GetPerson(idPerson, ref firstName, ref surname, ref address, ref post, ref city, ref email, ref phone);
            //czcionki
            BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
            Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
            // Akapit z danymi kupującego
            Paragraph paragraphPersonAddress = new Paragraph(address + "\n", times);
            paragraphPersonAddress.Add(new Chunk(post + " " + city + "\n"));
            // The phone and e-mail lines are left out entirely when the value is null or empty.
            if (!string.IsNullOrEmpty(phone))
            {
                // Only a value of exactly nine characters is regrouped. Other lengths, such as a
                // number with a +48 prefix, are printed unchanged.
                if (phone.Length == 9)
                {
                    string tmp = "";
                    for (int i = 0; i < phone.ToCharArray().Length; i++)
                    {
                        // A space is inserted before indices 3 and 6, so '123456789' becomes '123
                        // 456 789'.
                        if ((i % 3) == 0 && i != 0)
                        {
                            tmp += " ";
                        }
                        tmp += phone.ToCharArray()[i];
                    }
                    phone = tmp;
                }
                paragraphPersonAddress.Add(new Chunk("nr tel: " + phone + "\n"));
            }
            if (!string.IsNullOrEmpty(email))
            {
                paragraphPersonAddress.Add(new Chunk("e-mail: " + email + "\n"));
            }
            return paragraphPersonAddress;
        }
        /// <summary>
        /// Seller block: company name, street, then postal code and city, all right-aligned so it
        /// lines up against the right margin opposite the buyer block.
        /// </summary>
        private Paragraph firmParagraph(int idFirm)
        {
            string nameFirm = "";
            string addressFirm = "";
            string postFirm = "";
            string cityFirm = "";
            FirmDataBaseModel _firm = new FirmDataBaseModel(_DataBase);
            _firm.GetFirm(idFirm, ref nameFirm, ref addressFirm, ref postFirm, ref cityFirm);
            // Font
            BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
            Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
            //sekcja dla adresata
            Paragraph paragraphFirmAddress = new Paragraph(nameFirm + "\n", times);
            // Alignment is set on the paragraph, so it also applies to the chunks added after it.
            paragraphFirmAddress.Alignment = iTextSharp.text.Element.ALIGN_RIGHT;
            paragraphFirmAddress.Add(new Chunk(addressFirm + "\n"));
            paragraphFirmAddress.Add(new Chunk(postFirm + " " + cityFirm + "\n"));
            return paragraphFirmAddress;
        }
        /// <summary>
        /// Right-aligned closing formula 'Z poważaniem, ', placed three empty lines below the body
        /// by each generator.
        /// </summary>
        private Paragraph yoursFaithfullyParagraph()
        {
            // Font
            BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
            Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
            Paragraph yoursFaithfullyParagraph = new Paragraph("Z poważaniem, ", times);
            yoursFaithfullyParagraph.Alignment = iTextSharp.text.Element.ALIGN_RIGHT;
            // Two tabs on the 36 pt grid, as two default tab stops after the text.
            yoursFaithfullyParagraph.Add(new Chunk(new VerticalPositionMark(), 108));
            yoursFaithfullyParagraph.Add(new Chunk(new VerticalPositionMark(), 144));
            return yoursFaithfullyParagraph;
        }
        /// <summary>
        /// Heading of the attachment list. It is printed under the closing on page 1 only when a
        /// receipt copy is attached.
        /// </summary>
        private Paragraph addAttachmentsParagraph()
        {
            // Font
            BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
            Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
            Paragraph attachments = new Paragraph("W załączeniu:", times);
            return attachments;
        }
        /// <summary>
        /// The single list entry under 'W załączeniu:', naming the receipt copy that is printed on
        /// page 2.
        /// </summary>
        private Paragraph addCopyReceipt()
        {
            // Font
            BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
            Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
            Paragraph attachments = new Paragraph("- kopia paragonu", times);
            return attachments;
        }
        /// <summary>
        /// Heading at the top of page 2, added right after NewPage and before the receipt image.
        /// </summary>
        private Paragraph addCopyReceiptNewPage()
        {
            // Font
            BaseFont baseFont = BaseFont.CreateFont("Times-Roman", "iso-8859-2", false);
            Font times = new Font(baseFont, 12, Font.NORMAL, BaseColor.Black);
            Paragraph attachments = new Paragraph("Kopia paragonu:", times);
            return attachments;
        }
        /// <summary>
        /// Spacer paragraph with one newline chunk per requested line, so nextLines(3) adds three
        /// line breaks. A count of zero or less adds an empty paragraph.
        /// </summary>
        private Paragraph nextLines(int lines)
        {
            Paragraph paragraph = new Paragraph();
            for (int i = 0; i < lines; i++)
            {
                paragraph.Add(new Chunk("\n"));
            }
            return paragraph;
        }
    }
}
