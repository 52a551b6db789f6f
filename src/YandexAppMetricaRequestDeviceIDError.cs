/// <summary>
/// Error codes for a device-ID request: unknown, network, invalid response.
/// </summary>
public enum YandexAppMetricaRequestDeviceIDError
  {
    UNKNOWN = 0,
    NETWORK = 1,
    INVALID_RESPONSE = 2
  }
