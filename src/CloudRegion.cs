#pragma warning disable 1591

using System;


// wraps up Cloud Regions as enum
public enum CloudRegionCode { eu = 0, us = 1, asia = 2, jp = 3, au = 5, none = 4 }

/// <summary>
/// Powers of two, so several regions combine in one mask.
/// </summary>
[Flags]
public enum CloudRegionFlag { eu = 1, us = 2, asia = 4, jp = 8, au = 16 }
