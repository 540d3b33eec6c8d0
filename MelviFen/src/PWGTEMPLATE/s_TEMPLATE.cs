namespace PWGTEMPLATE
{
    /// <summary>
    /// A template: its vehicle group, the list file of its vehicles and how the gearbox is managed.
    /// </summary>
    public class s_TEMPLATE
    {
        public string VehicleGroup;
        public string VehiclesFileName;
        public bool ManageEcu;
        public byte ManageType;
    }
}
