/// <summary>
/// Wraps one DemoData, created by the constructor so iUser starts non-null.
/// </summary>
[System.Serializable]
public class UserData
{
    public DemoData iUser;
    
    public UserData()
    {
        iUser = new DemoData();
    }
}
