namespace DaldeVio.Module.Person
{
    // The answer code of a request; 0 is success, as the other requests of the client check it.
    public enum OpCode
    {
        Success = 0
    }
}
