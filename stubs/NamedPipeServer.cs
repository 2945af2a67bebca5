// Stand-in for the NamedPipeWrapper library (not served by any package registry).
// Only the constructor that MainWindow calls: it keeps the pipe name and opens nothing,
// because the field that holds it is never started; the program's own pipe server
// (GaltaRia/Alririo_NamePiped_API.cs) serves that name.
namespace NamedPipeWrapper
{
    public class NamedPipeServer<TReadWrite> where TReadWrite : class
    {
        public string PipeName { get; private set; }

        public NamedPipeServer(string pipeName)
        {
            PipeName = pipeName;
        }
    }
}
