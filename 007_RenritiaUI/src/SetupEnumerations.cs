namespace Renritia.UI
{
    /// <summary>
    /// The positions of the model families in the Configure Unit family list, in the order of
    /// the master model list (Database\Models.xml): SUPRA, SUPRA MT, then the new generation
    /// family.
    /// </summary>
    public enum FamilyConfigType
    {
        SUPRA = 0,
        SUPRA_MT,
        SUPRA_NGEN
    }

    /// <summary>
    /// The position of the Summit family in the Configure Unit family list (the family whose
    /// 16 and 32 config models set the Summit model number).
    /// </summary>
    public enum EnumModelFamilyType
    {
        Summit = 2
    }

    /// <summary>
    /// The logging choices of a network sensor's combo box whose values log the sensor over the
    /// network; the other values (none, sync) clear the sensor's network logging bit.
    /// </summary>
    public enum enum_UI_COMBO_BOX
    {
        NetWorkDataRecOrder = 2,
        NetWorkSensorOrder = 4
    }
}
