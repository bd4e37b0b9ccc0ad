// Stand-in for ScriptHookVDotNet's GTA.PedHash and GTA.VehicleHash: a few of the game's models each, valued at
// the game's hash of the model name. The game world stand-in treats these models as valid and loaded.
namespace GTA
{
    public enum PedHash : uint
    {
        Skater01AMY = 0xC1C46677,      // a_m_y_skater_01
        Cop01SMY = 0x5E3DA4A4,         // s_m_y_cop_01
        FreemodeMale01 = 0x705E61F2,   // mp_m_freemode_01
        FreemodeFemale01 = 0x9C9EFFD8, // mp_f_freemode_01
    }

    public enum VehicleHash : uint
    {
        Adder = 0xB779A091,
        Police = 0x79FBB0C5,
        Police2 = 0x9F05F101,
        Bus = 0xD577C962,
    }
}
