/// <summary>
/// Gives read and write access to an object's SettingAttribute descriptor.
/// </summary>
public interface IDescriptorHolder
{
    SettingAttribute GetDescriptor();

    void SetDescriptor(SettingAttribute value);
}
