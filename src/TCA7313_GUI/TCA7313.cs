namespace TCA7313_GUI
{
  public class TCA7313
  {
    /// <summary>
    /// The addresses are not contiguous: 0x04, 0x05, 0x08, 0x09, 0x0C and 0x0D have no entry. The
    /// eight OutputInt registers run from 0x10 to 0x17.
    /// </summary>
    public enum Registers : byte
    {
      READ0 = 0x00,
      READ1 = 0x01,
      BlinkPhase00 = 0x2,
      BlinkPhase01 = 0x3,
      PortsConfig0 = 0x06,
      PortsConfig1 = 0x07,
      BlinkPhase10 = 0x0a,
      BlinkPhase11 = 0x0b,
      MasterInt = 0x0e,
      Conf = 0x0f,
      OutputInt0 = 0x10,
      OutputInt1 = 0x11,
      OutputInt2 = 0x12,
      OutputInt3 = 0x13,
      OutputInt4 = 0x14,
      OutputInt5 = 0x15,
      OutputInt6 = 0x16,
      OutputInt7 = 0x17
    }
  }
}
