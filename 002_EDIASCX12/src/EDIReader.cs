/*
 * Holds a raw EDI text that can be read or replaced; ReadToEnd returns true without reading
 * anything.
 */
namespace EDI.ASCX12
{
    public class EDIReader
    {
        string ediFileStr;

        public EDIReader(string ediFileString)
        { 
            ediFileStr = ediFileString;
        }

        public bool ReadToEnd()
        {
            return true;
        }

        public string EDIFileStr
        {
            get { return ediFileStr; }
            set { ediFileStr = value; }
        }
    }
}
