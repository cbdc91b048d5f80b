internal sealed partial class LocalizedStrings {
    
    internal static string GetResourceString25376098() {
        return GetResourceManager().GetString("dje_z6258MU3T4DPN6LPUAC5BN8PK8JSXAA9PC1EDARZ7XGSUUENZLPFPD7NGSDGMPPF4NFU", resourceCulture);
    }
    
    internal static string GetResourceString25376441() {
        return GetResourceManager().GetString("dje_zm2mdz32fJ9vRZnMyQV9GM", resourceCulture);
    }
    
    internal static string GetResourceString25376404() {
        return GetResourceManager().GetString("dje_zyI5u4pH9uDOmZpZfH0fMW", resourceCulture);
    }
    
    internal static string GetResourceString25376497() {
        return GetResourceManager().GetString("dje_z1c56WNWp_35WurarkUJEL", resourceCulture);
    }
    
    internal static string GetResourceString25376459() {
        return GetResourceManager().GetString("dje_zKNtTNAj2BBnexISiDVlie", resourceCulture);
    }
    
    internal static string GetResourceString25376288() {
        return GetResourceManager().GetString("dje_z0r_VWMHE9P2RW_WvGImcV", resourceCulture);
    }
    
    internal static string GetResourceString25376373() {
        return GetResourceManager().GetString("dje_zP8HQPGzXBH7A4SbAUlMgh", resourceCulture);
    }
    
    internal static string GetResourceString25376331() {
        return GetResourceManager().GetString("dje_zCQOV7bIcqYIn6Z8ZmtBac", resourceCulture);
    }
    
    internal static string GetResourceString25376682() {
        return GetResourceManager().GetString("dje_zVw3N8ztSWn2fbCb2kYXF7", resourceCulture);
    }
    
    internal static string GetResourceString25376664() {
        return GetResourceManager().GetString("dje_zFBwUZS5pdaa2lCewUbLjC", resourceCulture);
    }
    
    internal static string GetResourceString25376765() {
        return GetResourceManager().GetString("dje_zfORsS2zfwDPE2ImD8BhYS", resourceCulture);
    }
    
    internal static string GetResourceString25376747() {
        return GetResourceManager().GetString("dje_zqV4iT8_w5Hy4yiuh8V19C", resourceCulture);
    }
    
    internal static string GetResourceString25376720() {
        return GetResourceManager().GetString("dje_zxw67wc8upvX3s2njNq0t1", resourceCulture);
    }
    
    internal static string GetResourceString25376706() {
        return GetResourceManager().GetString("dje_zrB__eZmvsnEK2GaH_Rclq", resourceCulture);
    }
    
    internal static string GetResourceString25376543() {
        return GetResourceManager().GetString("dje_z7p_dMqL8b0xkY_ewUcdOh", resourceCulture);
    }
    
    internal static string GetResourceString25376630() {
        return GetResourceManager().GetString("dje_z2LH7wO5Ri4Ke0UC0aXwud", resourceCulture);
    }
    
    internal static string GetResourceString25299535() {
        return GetResourceManager().GetString("dje_zxf6N0Sb0jQZrmaw", resourceCulture);
    }
    
    internal static string GetResourceString25376600() {
        return GetResourceManager().GetString("dje_z5309TFNbjCCMADjaK_Z79", resourceCulture);
    }
    
    internal static string GetResourceString25376580() {
        return GetResourceManager().GetString("dje_zZIkdCpFiqhvt_wda3ja27", resourceCulture);
    }
    
    internal static string GetResourceString25372824() {
        return GetResourceManager().GetString("dje_zK1Vf3aM6bkyVE1dyhBl0g", resourceCulture);
    }
    
    internal static string GetResourceString25372806() {
        return GetResourceManager().GetString("dje_zgNv7Qcnx56m0CTvcfnLG", resourceCulture);
    }
    
    internal static string GetResourceString25372905() {
        return GetResourceManager().GetString("dje_zf32AlYIhdMoHWr7bOc", resourceCulture);
    }
    
    internal static string GetResourceString25372887() {
        return GetResourceManager().GetString("dje_zTGWSgJJUAOJ8nSs", resourceCulture);
    }
    
    internal static string GetResourceString25372878() {
        return GetResourceManager().GetString("dje_zxk8xrQjQMorFxorK", resourceCulture);
    }
    
    internal static string GetResourceString25372866() {
        return GetResourceManager().GetString("dje_zNclbS5shW0B7_xPp", resourceCulture);
    }
    
    internal static string GetResourceString25372720() {
        return GetResourceManager().GetString("dje_zYbZyXCvVHcoYgTI82D8js", resourceCulture);
    }
    
    internal static string GetResourceString25372673() {
        return GetResourceManager().GetString("dje_zCdNJFmYKSvD6Pgf", resourceCulture);
    }
    
    internal static string GetResourceString25372789() {
        return GetResourceManager().GetString("dje_zh9S1W5FR5_YvzxCSA", resourceCulture);
    }
    
    internal static string GetResourceString25372753() {
        return GetResourceManager().GetString("dje_zAA_o_8mamokXgXMOvY3gX7", resourceCulture);
    }
    
    internal static string GetResourceString25373100() {
        return GetResourceManager().GetString("dje_z71l5yc7Oa0NrFCMd9Y2LN", resourceCulture);
    }
    
    internal static string GetResourceString25373065() {
        return GetResourceManager().GetString("dje_zBwBUAUA_Wh9fgaq", resourceCulture);
    }
    
    internal static string GetResourceString25373162() {
        return GetResourceManager().GetString("dje_z28gNnUskI7TkOanKHCk0V", resourceCulture);
    }
    
    internal static string GetResourceString25372985() {
        return GetResourceManager().GetString("dje_ztsiDSfa9wWvyH68WaMKpT", resourceCulture);
    }
    
    internal static string GetResourceString25372949() {
        return GetResourceManager().GetString("dje_zbNqn8IUayXuShS04EWzI3", resourceCulture);
    }
    
    internal static string GetResourceString25373045() {
        return GetResourceManager().GetString("dje_zg9P29M5fy209g9FeRFctU", resourceCulture);
    }
    
    internal static string GetResourceString25373013() {
        return GetResourceManager().GetString("dje_zt1daDUlmonVUhMt_SYhZNtplqm1UL9N7UFa3NE_FxzmpqN3oSJc", resourceCulture);
    }
    
    internal static string GetResourceString25373338() {
        return GetResourceManager().GetString("dje_zJay_OUkTK0nNJsl2GcBe_l3jwNo0", resourceCulture);
    }
    
    internal static string GetResourceString25373316() {
        return GetResourceManager().GetString("dje_zNT6N31wJK1t_7PpT7jU", resourceCulture);
    }
    
    internal static string GetResourceString25373418() {
        return GetResourceManager().GetString("dje_zpEffM7k4wogAea", resourceCulture);
    }
    
    internal static string GetResourceString25373404() {
        return GetResourceManager().GetString("dje_zHJdMWESEdfvD4slX7v4AhA", resourceCulture);
    }
    
    internal static string GetResourceString25373234() {
        return GetResourceManager().GetString("dje_zmTKjj_iO3UDTLyu9TA", resourceCulture);
    }
    
    internal static string GetResourceString25373190() {
        return GetResourceManager().GetString("dje_zsKQE0xPzab77tsox5_uw", resourceCulture);
    }
    
    internal static string GetResourceString25373294() {
        return GetResourceManager().GetString("dje_zALvBvkI_SAPj2Bfv", resourceCulture);
    }
    
    internal static string GetResourceString25373262() {
        return GetResourceManager().GetString("dje_zt0MH6GlmL_1j970TA", resourceCulture);
    }
    
    internal static string GetResourceString25373610() {
        return GetResourceManager().GetString("dje_zC7Np3Pnj2SvNmhDutlbBfTD", resourceCulture);
    }
    
    internal static string GetResourceString25373579() {
        return GetResourceManager().GetString("dje_zdQuUZaU9MaaZRtka7Gaj6", resourceCulture);
    }
    
    internal static string GetResourceString25373663() {
        return GetResourceManager().GetString("dje_zSylcazRK27eCDqVKlJODCX12ZYTcYwG0eh_g", resourceCulture);
    }
    
    internal static string GetResourceString25373494() {
        return GetResourceManager().GetString("dje_zOCy04XY5OUc5iXMP", resourceCulture);
    }
    
    internal static string GetResourceString25373470() {
        return GetResourceManager().GetString("dje_zVbfhUmJP7a__2XlX63bm_dIx9w7N6RSlMvSG80XyTPkg", resourceCulture);
    }
    
    internal static string GetResourceString25373558() {
        return GetResourceManager().GetString("dje_zPOySdyNUXF8gyX7s8cLYT7v9I1OG9dmq9HDuRb0Gg5EwVSs0VsSbCnsisCxW7Fw03JAQ9XuoAfKt_ejd", resourceCulture);
    }
    
    internal static string GetResourceString25373526() {
        return GetResourceManager().GetString("dje_zKf6nWx2d3nbE06trrjweweyO", resourceCulture);
    }
    
    internal static string GetResourceString25373870() {
        return GetResourceManager().GetString("dje_zo5KuWDJe8JJm1OK7B_pFWS3C6Q", resourceCulture);
    }
    
    internal static string GetResourceString25373855() {
        return GetResourceManager().GetString("dje_zmXu06ImPZ0WjHsyRGalFu", resourceCulture);
    }
    
    internal static string GetResourceString25373837() {
        return GetResourceManager().GetString("dje_zbOmcqlCzsuTBq4fhGVoVjLJWCLHltF_HD_N1w_ejd", resourceCulture);
    }
    
    internal static string GetResourceString25373942() {
        return GetResourceManager().GetString("dje_zXAoVMDH6RaWOCHkCnlcfQ", resourceCulture);
    }
    
    internal static string GetResourceString25373923() {
        return GetResourceManager().GetString("dje_ztFoqNKh8CeJ7IhEv8TO", resourceCulture);
    }
    
    internal static string GetResourceString25373902() {
        return GetResourceManager().GetString("dje_zO0Go278tV5z46E9PSz3prJ", resourceCulture);
    }
    
    internal static string GetResourceString25373756() {
        return GetResourceManager().GetString("dje_zx2ICdwJgMLJqxX9Ul", resourceCulture);
    }
    
    internal static string GetResourceString25373731() {
        return GetResourceManager().GetString("dje_z2IM7z8SYGnZWkWPC", resourceCulture);
    }
    
    internal static string GetResourceString25373707() {
        return GetResourceManager().GetString("dje_zOhujrNE8rkvPUlri", resourceCulture);
    }
    
    internal static string GetResourceString25373813() {
        return GetResourceManager().GetString("dje_zCo7c3Bh3cw2CJT75Kg", resourceCulture);
    }
    
    internal static string GetResourceString25373791() {
        return GetResourceManager().GetString("dje_zlTboo4sYwDU_olY", resourceCulture);
    }
    
    internal static string GetResourceString25373781() {
        return GetResourceManager().GetString("dje_zzjnT7_4tlcyOMOwEOZpR2V", resourceCulture);
    }
    
    internal static string GetResourceString25374138() {
        return GetResourceManager().GetString("dje_zmqLAnLGMukVgxBVVEKlEhxuL4FYv9Q", resourceCulture);
    }
    
    internal static string GetResourceString25374105() {
        return GetResourceManager().GetString("dje_zD7n_gV1KaR_bG5KmpadN2SO9", resourceCulture);
    }
    
    internal static string GetResourceString25374087() {
        return GetResourceManager().GetString("dje_zVVvlvQhXN1IaEUl", resourceCulture);
    }
    
    internal static string GetResourceString25374199() {
        return GetResourceManager().GetString("dje_zTJ_xA1Lvd9SxUlAnIycZw9Wcl8N6VJ4yoJa6FbqhSosKVJACs", resourceCulture);
    }
    
    internal static string GetResourceString25374151() {
        return GetResourceManager().GetString("dje_zTb9vLK_4T3yJHg", resourceCulture);
    }
    
    internal static string GetResourceString25373998() {
        return GetResourceManager().GetString("dje_zzKRwShEfDmwvOkkA5CWIT", resourceCulture);
    }
    
    internal static string GetResourceString25373968() {
        return GetResourceManager().GetString("dje_zOKtfWyP2uW09CvW3YDxU", resourceCulture);
    }
    
    internal static string GetResourceString25374065() {
        return GetResourceManager().GetString("dje_z5YRJxRG7nYXnGPxc2sZw", resourceCulture);
    }
    
    internal static string GetResourceString25374026() {
        return GetResourceManager().GetString("dje_z_4wL8Mz7Wzejb5YkwNq82", resourceCulture);
    }
}
