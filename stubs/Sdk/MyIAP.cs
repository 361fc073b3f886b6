// Stand-in for the in-app purchase plugin: no purchase is ever made, so no receipt is kept to check or clear.
public class MyIAP
{
    public static readonly MyIAP instance = new MyIAP();

    public void CheckIAPReceipt() { }
    public void ClearIAPReceipt() { }
}
