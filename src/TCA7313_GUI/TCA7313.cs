namespace TCA7313_GUI
{
  public class TCA7313
  {
    /// <summary>
    /// The addresses are not contiguous: 0x04, 0x05, 0x08, 0x09, 0x0C and 0x0D have no entry. The
    /// eight OutInt registers run from 0x10 to 0x17.
    /// </summary>
    public enum Registers : byte
    {
      READ0 = 0x00,
      READ1 = 0x01,
      BLINK00 = 0x2,
      BLINK01 = 0x3,
      PortsConfig0 = 0x06,
      PortsConfig1 = 0x07,
      BLINK10 = 0x0a,
      BLINK11 = 0x0b,
      MasterInt = 0x0e,
      Conf = 0x0f,
      OutInt0 = 0x10,
      OutInt1 = 0x11,
      OutInt2 = 0x12,
      OutInt3 = 0x13,
      OutInt4 = 0x14,
      OutInt5 = 0x15,
      OutInt6 = 0x16,
      OutInt7 = 0x17
    }
  }
}
