/*
 * Holds one byte for each TCA7313 register listed in TCA7313.Registers, except READ0 and READ1,
 * using the same names.
 */
namespace TCA7313_GUI
{
    public struct TCA7313Register
    {
        public byte BlinkPhase00, BlinkPhase01, PortsConfig0, PortsConfig1, BlinkPhase10, BlinkPhase11;
        public byte MasterInt, Conf;
        public byte OutputInt0, OutputInt1, OutputInt2, OutputInt3, OutputInt4, OutputInt5, OutputInt6, OutputInt7;
        public void WriteAll()
        {
            return;
        }

    }
}
