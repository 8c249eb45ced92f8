/*
 * Provides a bindable, ordered list of 104 letter labels in spreadsheet-column style. The list
 * runs A to Z, then AA to AZ, BA to BZ and CA to CZ. AlphabetModel carries one label in a settable
 * property so each entry can be bound by name. Alphabet is an ObservableCollection that fills
 * itself with all the labels in its constructor. Any consumer gets the full list as soon as it
 * creates an instance.
 */
namespace PilnujGwarancji.Model
{
    /// <summary>
    /// Wraps a single label so views can bind to its Alphabet property; the property and the
    /// parameterless constructor allow object-initializer construction.
    /// </summary>
    class AlphabetModel
    {
        public string Alphabet { get; set; }

        public AlphabetModel() { }
    }


    /// <summary>
    /// Because it derives from ObservableCollection, later Add or Remove calls raise
    /// collection-changed notifications for bound views.
    /// </summary>
    class Alphabet : System.Collections.ObjectModel.ObservableCollection<AlphabetModel>
    {
        /// <summary>
        /// Order matters: the zero-based index maps to the label as in spreadsheet columns. Index 0
        /// is "A", 25 is "Z", 26 is "AA", 52 is "BA", 78 is "CA" and 103 is "CZ".
        /// </summary>
        public Alphabet()
        {
            Add(new AlphabetModel() { Alphabet = "A"});
            Add(new AlphabetModel() { Alphabet = "B"});
            Add(new AlphabetModel() { Alphabet = "C"});
            Add(new AlphabetModel() { Alphabet = "D"});
            Add(new AlphabetModel() { Alphabet = "E"});
            Add(new AlphabetModel() { Alphabet = "F"});
            Add(new AlphabetModel() { Alphabet = "G"});
            Add(new AlphabetModel() { Alphabet = "H"});
            Add(new AlphabetModel() { Alphabet = "I"});
            Add(new AlphabetModel() { Alphabet = "J"});
            Add(new AlphabetModel() { Alphabet = "K"});
            Add(new AlphabetModel() { Alphabet = "L"});
            Add(new AlphabetModel() { Alphabet = "M"});
            Add(new AlphabetModel() { Alphabet = "N"});
            Add(new AlphabetModel() { Alphabet = "O"});
            Add(new AlphabetModel() { Alphabet = "P"});
            Add(new AlphabetModel() { Alphabet = "Q"});
            Add(new AlphabetModel() { Alphabet = "R"});
            Add(new AlphabetModel() { Alphabet = "S"});
            Add(new AlphabetModel() { Alphabet = "T"});
            Add(new AlphabetModel() { Alphabet = "U"});
            Add(new AlphabetModel() { Alphabet = "V"});
            Add(new AlphabetModel() { Alphabet = "W"});
            Add(new AlphabetModel() { Alphabet = "X"});
            Add(new AlphabetModel() { Alphabet = "Y"});
            Add(new AlphabetModel() { Alphabet = "Z"});
            // Two-letter labels start here, with A as the first letter paired with A to Z, giving
            // indexes 26 to 51.
            Add(new AlphabetModel() { Alphabet = "AA" });
            Add(new AlphabetModel() { Alphabet = "AB" });
            Add(new AlphabetModel() { Alphabet = "AC" });
            Add(new AlphabetModel() { Alphabet = "AD" });
            Add(new AlphabetModel() { Alphabet = "AE" });
            Add(new AlphabetModel() { Alphabet = "AF" });
            Add(new AlphabetModel() { Alphabet = "AG" });
            Add(new AlphabetModel() { Alphabet = "AH" });
            Add(new AlphabetModel() { Alphabet = "AI" });
            Add(new AlphabetModel() { Alphabet = "AJ" });
            Add(new AlphabetModel() { Alphabet = "AK" });
            Add(new AlphabetModel() { Alphabet = "AL" });
            Add(new AlphabetModel() { Alphabet = "AM" });
            Add(new AlphabetModel() { Alphabet = "AN" });
            Add(new AlphabetModel() { Alphabet = "AO" });
            Add(new AlphabetModel() { Alphabet = "AP" });
            Add(new AlphabetModel() { Alphabet = "AQ" });
            Add(new AlphabetModel() { Alphabet = "AR" });
            Add(new AlphabetModel() { Alphabet = "AS" });
            Add(new AlphabetModel() { Alphabet = "AT" });
            Add(new AlphabetModel() { Alphabet = "AU" });
            Add(new AlphabetModel() { Alphabet = "AV" });
            Add(new AlphabetModel() { Alphabet = "AW" });
            Add(new AlphabetModel() { Alphabet = "AX" });
            Add(new AlphabetModel() { Alphabet = "AY" });
            Add(new AlphabetModel() { Alphabet = "AZ" });
            // Labels with first letter B cover indexes 52 to 77.
            Add(new AlphabetModel() { Alphabet = "BA" });
            Add(new AlphabetModel() { Alphabet = "BB" });
            Add(new AlphabetModel() { Alphabet = "BC" });
            Add(new AlphabetModel() { Alphabet = "BD" });
            Add(new AlphabetModel() { Alphabet = "BE" });
            Add(new AlphabetModel() { Alphabet = "BF" });
            Add(new AlphabetModel() { Alphabet = "BG" });
            Add(new AlphabetModel() { Alphabet = "BH" });
            Add(new AlphabetModel() { Alphabet = "BI" });
            Add(new AlphabetModel() { Alphabet = "BJ" });
            Add(new AlphabetModel() { Alphabet = "BK" });
            Add(new AlphabetModel() { Alphabet = "BL" });
            Add(new AlphabetModel() { Alphabet = "BM" });
            Add(new AlphabetModel() { Alphabet = "BN" });
            Add(new AlphabetModel() { Alphabet = "BO" });
            Add(new AlphabetModel() { Alphabet = "BP" });
            Add(new AlphabetModel() { Alphabet = "BQ" });
            Add(new AlphabetModel() { Alphabet = "BR" });
            Add(new AlphabetModel() { Alphabet = "BS" });
            Add(new AlphabetModel() { Alphabet = "BT" });
            Add(new AlphabetModel() { Alphabet = "BU" });
            Add(new AlphabetModel() { Alphabet = "BV" });
            Add(new AlphabetModel() { Alphabet = "BW" });
            Add(new AlphabetModel() { Alphabet = "BX" });
            Add(new AlphabetModel() { Alphabet = "BY" });
            Add(new AlphabetModel() { Alphabet = "BZ" });
            // Labels with first letter C cover indexes 78 to 103.
            Add(new AlphabetModel() { Alphabet = "CA" });
            Add(new AlphabetModel() { Alphabet = "CB" });
            Add(new AlphabetModel() { Alphabet = "CC" });
            Add(new AlphabetModel() { Alphabet = "CD" });
            Add(new AlphabetModel() { Alphabet = "CE" });
            Add(new AlphabetModel() { Alphabet = "CF" });
            Add(new AlphabetModel() { Alphabet = "CG" });
            Add(new AlphabetModel() { Alphabet = "CH" });
            Add(new AlphabetModel() { Alphabet = "CI" });
            Add(new AlphabetModel() { Alphabet = "CJ" });
            Add(new AlphabetModel() { Alphabet = "CK" });
            Add(new AlphabetModel() { Alphabet = "CL" });
            Add(new AlphabetModel() { Alphabet = "CM" });
            Add(new AlphabetModel() { Alphabet = "CN" });
            Add(new AlphabetModel() { Alphabet = "CO" });
            Add(new AlphabetModel() { Alphabet = "CP" });
            Add(new AlphabetModel() { Alphabet = "CQ" });
            Add(new AlphabetModel() { Alphabet = "CR" });
            Add(new AlphabetModel() { Alphabet = "CS" });
            Add(new AlphabetModel() { Alphabet = "CT" });
            Add(new AlphabetModel() { Alphabet = "CU" });
            Add(new AlphabetModel() { Alphabet = "CV" });
            Add(new AlphabetModel() { Alphabet = "CW" });
            Add(new AlphabetModel() { Alphabet = "CX" });
            Add(new AlphabetModel() { Alphabet = "CY" });
            // The list ends at CZ, so there is no label beyond index 103 and nothing here goes
            // past two letters.
            Add(new AlphabetModel() { Alphabet = "CZ" });
        }
    }

}
