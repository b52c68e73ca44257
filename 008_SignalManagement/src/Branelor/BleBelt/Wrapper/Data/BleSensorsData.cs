/*
 * Common interface for sensor data, whose only member, IsValid, reports validity.
 */
namespace Branelor.BleBelt.Wrapper.Data
{
    public interface BleSensorsData
    {
        bool IsValid { get; }
    }
}
