/*
 * Holds constants for a TCA6507: a static I2C address, codes for each port's output mode, and
 * register addresses that Extensions converts to bytes.
 */
using System;

namespace TCA7313_GUI
{
  public class TCA6507
  {
    public static Byte I2C_ADDRESS = 0x8A;

    public enum TCA6507_PORT : int
    {
      OFF = 0x00,
      ON = 0x04,
      PWM_BANK0 = 0x02,
      PWM_BANK1 = 0x03,
      BLINK_BANK0 = 0x06,
      BLINK_BANK1 = 0x07
    }

    /// <summary>
    /// Extensions.Auto_Increment sets bit 0x10 on these values, so FADE_ON gives 0x03 | 0x10 =
    /// 0x13.
    /// </summary>
    public enum Registers : byte
    {
      SELECT0 = 0x00,
      SELECT1 = 0x01,
      SELECT2 = 0x02,
      FADE_ON = 0x03,
      FULLY_ON = 0x04,
      FADE_OFF = 0x05,
      OFF1 = 0x06,
      OFF2 = 0x07,
      MAX_INT = 0x08,
      MASTER_INT = 0x09,
      INIT = 0x0A
    }
  }
}
