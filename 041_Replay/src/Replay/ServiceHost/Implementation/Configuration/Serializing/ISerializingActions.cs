namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
    /// <summary>
    /// Both registry actions, serializing and deserializing.
    /// </summary>
    public interface ISerializingActions : ISerializationHandler, IDeserializationHandler
    {
    }
}
