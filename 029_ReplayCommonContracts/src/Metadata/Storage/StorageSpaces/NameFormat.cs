/*
 * Name formats as ushort, numbered 1 to 16; no member is 0, so an uninitialized value matches no
 * name.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum NameFormat : ushort
    {
        Other = 1,

        IP = 2,

        Dial = 3,
        Hid = 4,

        Nwa = 5,

        Hwa = 6,
        X25 = 7,
        Isdn = 8,
        Ipx = 9,
        Dcc = 10,
        Icd = 11,
        E164 = 12,
        Sna = 13,

        OdiOsi = 14,

        Wwn = 15,
        Naa = 16,
    }
}
