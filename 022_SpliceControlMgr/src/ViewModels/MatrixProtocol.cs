using DMS_Datas.Protocols;

namespace SpliceControlMgr.MatrixProtocol
{
    /// <summary>
    /// A matrix vendor's switch command: its Code with the input and output put in for the
    /// placeholders &lt;IN&gt; and &lt;OUT&gt;, as the screen protocol's commands take &lt;ID&gt;.
    /// A hex code takes each as two hex digits, a text code as its number.
    /// </summary>
    public static class MatrixProtocol
    {
        public static string GetMatrixProtocol(bool isHex, string code, int input, int output)
        {
            if (code == null)
            {
                return string.Empty;
            }
            if (isHex)
            {
                return code.Replace("<IN>", Converts.ByteToHexByteString((byte)input)).Replace("<OUT>", Converts.ByteToHexByteString((byte)output));
            }
            return code.Replace("<IN>", input.ToString()).Replace("<OUT>", output.ToString());
        }
    }
}
