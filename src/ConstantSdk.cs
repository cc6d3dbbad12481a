/*
 * Holds the one SDKControl that splControl creates and starts in Awake.
 */
using SDK.Api;

public class ConstantSdk {
	
	public static SDKControl sdkControl = null;
}
