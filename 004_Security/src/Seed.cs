namespace Security
{
    /// <summary>
    /// The seed/response table the dongle was programmed with. The values belong to the device
    /// and are not shipped here: every entry is empty, so CheckSeed and Calculate2 fail.
    /// </summary>
    public class Seed
    {
        public SeedRecord?[] seedList = new SeedRecord?[1000];
    }

    public class SeedRecord
    {
        public string SeedCode { get; set; } = "";
        public string R1 { get; set; } = "";
        public string R2 { get; set; } = "";
        public string R3 { get; set; } = "";
        public string R4 { get; set; } = "";
    }
}
