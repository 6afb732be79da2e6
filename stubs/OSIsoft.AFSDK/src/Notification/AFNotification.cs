// Stand-in for OSIsoft.AF.Notification of the AF SDK: notification rules.

namespace OSIsoft.AF.Notification
{
    /// <summary>Stand-in for an AF notification rule: a name.</summary>
    public class AFNotification
    {
        public AFNotification(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public override string ToString() => Name;
    }
}
