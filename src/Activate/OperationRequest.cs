namespace Activate
{
    /// <summary>
    /// A request to the server: one line of fields joined by ';', its kind first.
    /// </summary>
    public class OperationRequest
    {
        private string _kind;
        public string code;
        public string PC;

        protected OperationRequest(string kind, string code, string pc)
        {
            _kind = kind;
            this.code = code;
            PC = pc;
        }

        public override string ToString()
        {
            return string.Join(";", _kind, code, PC);
        }
    }
}
