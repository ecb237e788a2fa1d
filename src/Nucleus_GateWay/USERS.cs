namespace Nucleus_GateWay
{
    /// <summary>
    /// Rights on the users object (Shared.NucleusEnumerators.Nucleus_Objects.USERS).
    /// </summary>
    public enum USERS
    {
        /// <summary>May change users and their groups.</summary>
        Can_Modify = 1
    }
}
