namespace SyleVel.D2CPlatform.Models.Enums
{
    public enum PolicyTerm
    {
        ORIGINAL_TERM,
        RENEWAL_TERM,
        // The e-sign card's name for the original term.
        CurrentTerm = ORIGINAL_TERM
    }
}
