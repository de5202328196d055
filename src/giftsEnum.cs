    /// <summary>
    /// Five gift identifiers with implicit values from 0 (firstGift) to 4.
    /// </summary>
    public enum giftsEnum
    {
        firstGift,
        secondGift,
        thirdGift,
        FourthGift,
        FifthGift
    }
