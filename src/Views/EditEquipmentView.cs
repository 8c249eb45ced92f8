namespace PilnujGwarancji.Views
{
    /// <summary>
    /// The edit form shows the add form's layout.
    /// </summary>
    public class EditEquipmentView : AddEquipmentView
    {
    }
}
