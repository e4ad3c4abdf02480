/// <summary>
/// 本文件由编辑器根据 codeString 表自动生成  说明：代码与文本分离的文本定义文件
/// </summary>
public static class LString
{
    /// <summary>
    /// The body is empty, so a call returns at once and changes nothing. Every other member is a
    /// const, which the compiler turns into its literal text wherever it is used. No member here
    /// therefore needs this method, or any other setup, to have run before it is read.
    /// </summary>
    public static void Load_CodeString()
    {

    }
    /// <summary>
    /// Every constant below holds a string equal to its own identifier, so LString.COMMONUTIL_5
    /// evaluates to "COMMONUTIL_5", the same text that nameof(LString.COMMONUTIL_5) yields.
    /// Identifiers in one class must differ, so no two constants share a value. As const members,
    /// their values are copied into each use at compile time, and code in another assembly keeps
    /// the old text until it is rebuilt. This first series runs from the unsuffixed COMMONUTIL
    /// through COMMONUTIL_57, which is 58 members with no gaps.
    /// </summary>
    public const string COMMONUTIL = "COMMONUTIL";
    public const string COMMONUTIL_1 = "COMMONUTIL_1";
    public const string COMMONUTIL_2 = "COMMONUTIL_2";
    public const string COMMONUTIL_3 = "COMMONUTIL_3";
    public const string COMMONUTIL_4 = "COMMONUTIL_4";
    public const string COMMONUTIL_5 = "COMMONUTIL_5";
    public const string COMMONUTIL_6 = "COMMONUTIL_6";
    public const string COMMONUTIL_7 = "COMMONUTIL_7";
    public const string COMMONUTIL_8 = "COMMONUTIL_8";
    public const string COMMONUTIL_9 = "COMMONUTIL_9";
    public const string COMMONUTIL_10 = "COMMONUTIL_10";
    public const string COMMONUTIL_11 = "COMMONUTIL_11";
    public const string COMMONUTIL_12 = "COMMONUTIL_12";
    public const string COMMONUTIL_13 = "COMMONUTIL_13";
    public const string COMMONUTIL_14 = "COMMONUTIL_14";
    public const string COMMONUTIL_15 = "COMMONUTIL_15";
    public const string COMMONUTIL_16 = "COMMONUTIL_16";
    public const string COMMONUTIL_17 = "COMMONUTIL_17";
    public const string COMMONUTIL_18 = "COMMONUTIL_18";
    public const string COMMONUTIL_19 = "COMMONUTIL_19";
    public const string COMMONUTIL_20 = "COMMONUTIL_20";
    public const string COMMONUTIL_21 = "COMMONUTIL_21";
    public const string COMMONUTIL_22 = "COMMONUTIL_22";
    public const string COMMONUTIL_23 = "COMMONUTIL_23";
    public const string COMMONUTIL_24 = "COMMONUTIL_24";
    public const string COMMONUTIL_25 = "COMMONUTIL_25";
    public const string COMMONUTIL_26 = "COMMONUTIL_26";
    public const string COMMONUTIL_27 = "COMMONUTIL_27";
    public const string COMMONUTIL_28 = "COMMONUTIL_28";
    public const string COMMONUTIL_29 = "COMMONUTIL_29";
    public const string COMMONUTIL_30 = "COMMONUTIL_30";
    public const string COMMONUTIL_31 = "COMMONUTIL_31";
    public const string COMMONUTIL_32 = "COMMONUTIL_32";
    public const string COMMONUTIL_33 = "COMMONUTIL_33";
    public const string COMMONUTIL_34 = "COMMONUTIL_34";
    public const string COMMONUTIL_35 = "COMMONUTIL_35";
    public const string COMMONUTIL_36 = "COMMONUTIL_36";
    public const string COMMONUTIL_37 = "COMMONUTIL_37";
    public const string COMMONUTIL_38 = "COMMONUTIL_38";
    public const string COMMONUTIL_39 = "COMMONUTIL_39";
    public const string COMMONUTIL_40 = "COMMONUTIL_40";
    public const string COMMONUTIL_41 = "COMMONUTIL_41";
    public const string COMMONUTIL_42 = "COMMONUTIL_42";
    public const string COMMONUTIL_43 = "COMMONUTIL_43";
    public const string COMMONUTIL_44 = "COMMONUTIL_44";
    public const string COMMONUTIL_45 = "COMMONUTIL_45";
    public const string COMMONUTIL_46 = "COMMONUTIL_46";
    public const string COMMONUTIL_47 = "COMMONUTIL_47";
    public const string COMMONUTIL_48 = "COMMONUTIL_48";
    public const string COMMONUTIL_49 = "COMMONUTIL_49";
    public const string COMMONUTIL_50 = "COMMONUTIL_50";
    public const string COMMONUTIL_51 = "COMMONUTIL_51";
    public const string COMMONUTIL_52 = "COMMONUTIL_52";
    public const string COMMONUTIL_53 = "COMMONUTIL_53";
    public const string COMMONUTIL_54 = "COMMONUTIL_54";

    /// <summary>
    /// The blank lines around COMMONUTIL_55 to COMMONUTIL_57 change nothing. These three continue
    /// the same series right after COMMONUTIL_54, with no missing number.
    /// </summary>
    public const string COMMONUTIL_55 = "COMMONUTIL_55";

    public const string COMMONUTIL_56 = "COMMONUTIL_56";

    public const string COMMONUTIL_57 = "COMMONUTIL_57";

    /// <summary>
    /// GAMEANALYTICS and GAMEANALYTICS_1 through GAMEANALYTICS_21 make 22 members. Every series
    /// here keeps one pattern: the first member has no suffix, and the rest count up by one from
    /// _1. The highest suffix is thus one less than the member count, here 21 for 22.
    /// </summary>
    public const string GAMEANALYTICS = "GAMEANALYTICS";
    public const string GAMEANALYTICS_1 = "GAMEANALYTICS_1";
    public const string GAMEANALYTICS_2 = "GAMEANALYTICS_2";
    public const string GAMEANALYTICS_3 = "GAMEANALYTICS_3";
    public const string GAMEANALYTICS_4 = "GAMEANALYTICS_4";
    public const string GAMEANALYTICS_5 = "GAMEANALYTICS_5";
    public const string GAMEANALYTICS_6 = "GAMEANALYTICS_6";
    public const string GAMEANALYTICS_7 = "GAMEANALYTICS_7";
    public const string GAMEANALYTICS_8 = "GAMEANALYTICS_8";
    public const string GAMEANALYTICS_9 = "GAMEANALYTICS_9";
    public const string GAMEANALYTICS_10 = "GAMEANALYTICS_10";
    public const string GAMEANALYTICS_11 = "GAMEANALYTICS_11";
    public const string GAMEANALYTICS_12 = "GAMEANALYTICS_12";
    public const string GAMEANALYTICS_13 = "GAMEANALYTICS_13";
    public const string GAMEANALYTICS_14 = "GAMEANALYTICS_14";
    public const string GAMEANALYTICS_15 = "GAMEANALYTICS_15";
    public const string GAMEANALYTICS_16 = "GAMEANALYTICS_16";
    public const string GAMEANALYTICS_17 = "GAMEANALYTICS_17";
    public const string GAMEANALYTICS_18 = "GAMEANALYTICS_18";
    public const string GAMEANALYTICS_19 = "GAMEANALYTICS_19";
    public const string GAMEANALYTICS_20 = "GAMEANALYTICS_20";
    public const string GAMEANALYTICS_21 = "GAMEANALYTICS_21";
    /// <summary>
    /// REWARDDATE, WALKAROUNDFRONTCACHE_ONGUI and UI_ALLUPDATEMOTORBUTTON each stand alone with no
    /// numbered companions. A lone unsuffixed member is the one-element case of the same pattern.
    /// </summary>
    public const string REWARDDATE = "REWARDDATE";
    public const string WALKAROUNDFRONTCACHE_ONGUI = "WALKAROUNDFRONTCACHE_ONGUI";
    public const string UI_ALLUPDATEMOTORBUTTON = "UI_ALLUPDATEMOTORBUTTON";
    /// <summary>
    /// BUYDIAMONDBUTTON has one companion, BUYDIAMONDBUTTON_1, while BUYGOLDBUTTON on the next line
    /// has none. The names part after BUY, so neither series takes in the other.
    /// </summary>
    public const string BUYDIAMONDBUTTON = "BUYDIAMONDBUTTON";
    public const string BUYDIAMONDBUTTON_1 = "BUYDIAMONDBUTTON_1";
    public const string BUYGOLDBUTTON = "BUYGOLDBUTTON";
    public const string BUYMOTORBUTTON = "BUYMOTORBUTTON";
    public const string BUYMOTORBUTTON_1 = "BUYMOTORBUTTON_1";
    public const string CHANGEBUTTON = "CHANGEBUTTON";
    public const string CHANGEBUTTON_1 = "CHANGEBUTTON_1";
    /// <summary>
    /// EXCHANGEINPUTOKBUTTON has 2 members and EXCHANGEREWARDINPUTOKBUTTON has 4, up to _3. The
    /// names differ only by REWARD in the middle, so a test on the leading text EXCHANGE alone
    /// matches both series, while the full prefix tells them apart.
    /// </summary>
    public const string EXCHANGEINPUTOKBUTTON = "EXCHANGEINPUTOKBUTTON";
    public const string EXCHANGEINPUTOKBUTTON_1 = "EXCHANGEINPUTOKBUTTON_1";
    public const string EXCHANGEREWARDINPUTOKBUTTON = "EXCHANGEREWARDINPUTOKBUTTON";
    public const string EXCHANGEREWARDINPUTOKBUTTON_1 = "EXCHANGEREWARDINPUTOKBUTTON_1";
    public const string EXCHANGEREWARDINPUTOKBUTTON_2 = "EXCHANGEREWARDINPUTOKBUTTON_2";
    public const string EXCHANGEREWARDINPUTOKBUTTON_3 = "EXCHANGEREWARDINPUTOKBUTTON_3";
    public const string UI_HIREMOTORBUTTON = "UI_HIREMOTORBUTTON";
    public const string LOTTERYSTARTBUTTON = "LOTTERYSTARTBUTTON";
    /// <summary>
    /// NICKNAMEOKBUTTON counts up to _5, six members in all.
    /// </summary>
    public const string NICKNAMEOKBUTTON = "NICKNAMEOKBUTTON";
    public const string NICKNAMEOKBUTTON_1 = "NICKNAMEOKBUTTON_1";
    public const string NICKNAMEOKBUTTON_2 = "NICKNAMEOKBUTTON_2";
    public const string NICKNAMEOKBUTTON_3 = "NICKNAMEOKBUTTON_3";
    public const string NICKNAMEOKBUTTON_4 = "NICKNAMEOKBUTTON_4";
    public const string NICKNAMEOKBUTTON_5 = "NICKNAMEOKBUTTON_5";
    public const string UI_REVIEWBUTTON_START = "UI_REVIEWBUTTON_START";
    public const string UI_REVIEWBUTTON_START_1 = "UI_REVIEWBUTTON_START_1";
    /// <summary>
    /// The value repeats the identifier letter for letter, so any text compared against it must be
    /// spelled exactly the same way for the comparison to succeed.
    /// </summary>
    public const string REWARDRECEIVEBUTON = "REWARDRECEIVEBUTON";
    public const string REWARDRECEIVEBUTON_1 = "REWARDRECEIVEBUTON_1";
    /// <summary>
    /// COMPETITIONDETAILLEFTPARTCONTROLLER has 13 members, up to _12. COMPETITIONLISTCONTROLLER
    /// after it has 3, up to _2.
    /// </summary>
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER = "COMPETITIONDETAILLEFTPARTCONTROLLER";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_1 = "COMPETITIONDETAILLEFTPARTCONTROLLER_1";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_2 = "COMPETITIONDETAILLEFTPARTCONTROLLER_2";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_3 = "COMPETITIONDETAILLEFTPARTCONTROLLER_3";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_4 = "COMPETITIONDETAILLEFTPARTCONTROLLER_4";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_5 = "COMPETITIONDETAILLEFTPARTCONTROLLER_5";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_6 = "COMPETITIONDETAILLEFTPARTCONTROLLER_6";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_7 = "COMPETITIONDETAILLEFTPARTCONTROLLER_7";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_8 = "COMPETITIONDETAILLEFTPARTCONTROLLER_8";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_9 = "COMPETITIONDETAILLEFTPARTCONTROLLER_9";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_10 = "COMPETITIONDETAILLEFTPARTCONTROLLER_10";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_11 = "COMPETITIONDETAILLEFTPARTCONTROLLER_11";
    public const string COMPETITIONDETAILLEFTPARTCONTROLLER_12 = "COMPETITIONDETAILLEFTPARTCONTROLLER_12";
    public const string COMPETITIONLISTCONTROLLER = "COMPETITIONLISTCONTROLLER";
    public const string COMPETITIONLISTCONTROLLER_1 = "COMPETITIONLISTCONTROLLER_1";
    public const string COMPETITIONLISTCONTROLLER_2 = "COMPETITIONLISTCONTROLLER_2";
    /// <summary>
    /// UI_UIINFO plus _1 through _39 makes 40 members, the longest series after COMMONUTIL.
    /// </summary>
    public const string UI_UIINFO = "UI_UIINFO";
    public const string UI_UIINFO_1 = "UI_UIINFO_1";
    public const string UI_UIINFO_2 = "UI_UIINFO_2";
    public const string UI_UIINFO_3 = "UI_UIINFO_3";
    public const string UI_UIINFO_4 = "UI_UIINFO_4";
    public const string UI_UIINFO_5 = "UI_UIINFO_5";
    public const string UI_UIINFO_6 = "UI_UIINFO_6";
    public const string UI_UIINFO_7 = "UI_UIINFO_7";
    public const string UI_UIINFO_8 = "UI_UIINFO_8";
    public const string UI_UIINFO_9 = "UI_UIINFO_9";
    public const string UI_UIINFO_10 = "UI_UIINFO_10";
    public const string UI_UIINFO_11 = "UI_UIINFO_11";
    public const string UI_UIINFO_12 = "UI_UIINFO_12";
    public const string UI_UIINFO_13 = "UI_UIINFO_13";
    public const string UI_UIINFO_14 = "UI_UIINFO_14";
    public const string UI_UIINFO_15 = "UI_UIINFO_15";
    public const string UI_UIINFO_16 = "UI_UIINFO_16";
    public const string UI_UIINFO_17 = "UI_UIINFO_17";
    public const string UI_UIINFO_18 = "UI_UIINFO_18";
    public const string UI_UIINFO_19 = "UI_UIINFO_19";
    public const string UI_UIINFO_20 = "UI_UIINFO_20";
    public const string UI_UIINFO_21 = "UI_UIINFO_21";
    public const string UI_UIINFO_22 = "UI_UIINFO_22";
    public const string UI_UIINFO_23 = "UI_UIINFO_23";
    public const string UI_UIINFO_24 = "UI_UIINFO_24";
    public const string UI_UIINFO_25 = "UI_UIINFO_25";
    public const string UI_UIINFO_26 = "UI_UIINFO_26";
    public const string UI_UIINFO_27 = "UI_UIINFO_27";
    public const string UI_UIINFO_28 = "UI_UIINFO_28";
    public const string UI_UIINFO_29 = "UI_UIINFO_29";
    public const string UI_UIINFO_30 = "UI_UIINFO_30";
    public const string UI_UIINFO_31 = "UI_UIINFO_31";
    public const string UI_UIINFO_32 = "UI_UIINFO_32";
    public const string UI_UIINFO_33 = "UI_UIINFO_33";
    public const string UI_UIINFO_34 = "UI_UIINFO_34";
    public const string UI_UIINFO_35 = "UI_UIINFO_35";
    public const string UI_UIINFO_36 = "UI_UIINFO_36";
    public const string UI_UIINFO_37 = "UI_UIINFO_37";
    public const string UI_UIINFO_38 = "UI_UIINFO_38";
    public const string UI_UIINFO_39 = "UI_UIINFO_39";
    /// <summary>
    /// UI_MISSILEDEFICIENCYDIALOG stands alone. MOTORPROMODIALOG then counts up to _5, for six
    /// members.
    /// </summary>
    public const string UI_MISSILEDEFICIENCYDIALOG = "UI_MISSILEDEFICIENCYDIALOG";
    public const string MOTORPROMODIALOG = "MOTORPROMODIALOG";
    public const string MOTORPROMODIALOG_1 = "MOTORPROMODIALOG_1";
    public const string MOTORPROMODIALOG_2 = "MOTORPROMODIALOG_2";
    public const string MOTORPROMODIALOG_3 = "MOTORPROMODIALOG_3";
    public const string MOTORPROMODIALOG_4 = "MOTORPROMODIALOG_4";
    public const string MOTORPROMODIALOG_5 = "MOTORPROMODIALOG_5";
    public const string REWARDDIALOG = "REWARDDIALOG";
    public const string UI_SPREESUCCESSDIALOG = "UI_SPREESUCCESSDIALOG";
    public const string UI_SPREESUCCESSDIALOG_1 = "UI_SPREESUCCESSDIALOG_1";
    public const string UI_SPREESUCCESSDIALOG_2 = "UI_SPREESUCCESSDIALOG_2";
    public const string UI_SPREESUCCESSDIALOG_3 = "UI_SPREESUCCESSDIALOG_3";
    /// <summary>
    /// UI_DYNAMICDIAMONDDATA_COST, UI_DYNAMICGOLDDATA_COST and UI_DYNAMICPROPDIALOG are three
    /// singles. The _COST endings belong to the names and are not series suffixes, because only an
    /// underscore followed by digits at the end marks a numbered member.
    /// </summary>
    public const string UI_DYNAMICDIAMONDDATA_COST = "UI_DYNAMICDIAMONDDATA_COST";
    public const string UI_DYNAMICGOLDDATA_COST = "UI_DYNAMICGOLDDATA_COST";
    public const string UI_DYNAMICPROPDIALOG = "UI_DYNAMICPROPDIALOG";
    /// <summary>
    /// UI_DYNAMICSPREECONTAINER counts up to _5, six members.
    /// </summary>
    public const string UI_DYNAMICSPREECONTAINER = "UI_DYNAMICSPREECONTAINER";
    public const string UI_DYNAMICSPREECONTAINER_1 = "UI_DYNAMICSPREECONTAINER_1";
    public const string UI_DYNAMICSPREECONTAINER_2 = "UI_DYNAMICSPREECONTAINER_2";
    public const string UI_DYNAMICSPREECONTAINER_3 = "UI_DYNAMICSPREECONTAINER_3";
    public const string UI_DYNAMICSPREECONTAINER_4 = "UI_DYNAMICSPREECONTAINER_4";
    public const string UI_DYNAMICSPREECONTAINER_5 = "UI_DYNAMICSPREECONTAINER_5";
    public const string ENDCOMPINFO = "ENDCOMPINFO";
    public const string UI_EVENTCENTERDIALOG = "UI_EVENTCENTERDIALOG";
    public const string UI_EVENTCENTERDIALOG_1 = "UI_EVENTCENTERDIALOG_1";
    /// <summary>
    /// UI_EVENTCONTENTITEM is a single member of its own, not the base of the
    /// UI_EVENTCONTENTITEMSHOW series below. Still, its text is a prefix of every value in that
    /// series, so a prefix test on UI_EVENTCONTENTITEM matches 18 constants, not 1.
    /// </summary>
    public const string UI_EVENTCONTENTITEM = "UI_EVENTCONTENTITEM";
    /// <summary>
    /// UI_EVENTCONTENTITEMSHOW plus _1 through _16 gives 17 members.
    /// </summary>
    public const string UI_EVENTCONTENTITEMSHOW = "UI_EVENTCONTENTITEMSHOW";
    public const string UI_EVENTCONTENTITEMSHOW_1 = "UI_EVENTCONTENTITEMSHOW_1";
    public const string UI_EVENTCONTENTITEMSHOW_2 = "UI_EVENTCONTENTITEMSHOW_2";
    public const string UI_EVENTCONTENTITEMSHOW_3 = "UI_EVENTCONTENTITEMSHOW_3";
    public const string UI_EVENTCONTENTITEMSHOW_4 = "UI_EVENTCONTENTITEMSHOW_4";
    public const string UI_EVENTCONTENTITEMSHOW_5 = "UI_EVENTCONTENTITEMSHOW_5";
    public const string UI_EVENTCONTENTITEMSHOW_6 = "UI_EVENTCONTENTITEMSHOW_6";
    public const string UI_EVENTCONTENTITEMSHOW_7 = "UI_EVENTCONTENTITEMSHOW_7";
    public const string UI_EVENTCONTENTITEMSHOW_8 = "UI_EVENTCONTENTITEMSHOW_8";
    public const string UI_EVENTCONTENTITEMSHOW_9 = "UI_EVENTCONTENTITEMSHOW_9";
    public const string UI_EVENTCONTENTITEMSHOW_10 = "UI_EVENTCONTENTITEMSHOW_10";
    public const string UI_EVENTCONTENTITEMSHOW_11 = "UI_EVENTCONTENTITEMSHOW_11";
    public const string UI_EVENTCONTENTITEMSHOW_12 = "UI_EVENTCONTENTITEMSHOW_12";
    public const string UI_EVENTCONTENTITEMSHOW_13 = "UI_EVENTCONTENTITEMSHOW_13";
    public const string UI_EVENTCONTENTITEMSHOW_14 = "UI_EVENTCONTENTITEMSHOW_14";
    public const string UI_EVENTCONTENTITEMSHOW_15 = "UI_EVENTCONTENTITEMSHOW_15";
    public const string UI_EVENTCONTENTITEMSHOW_16 = "UI_EVENTCONTENTITEMSHOW_16";
    public const string UI_FUNCTIONTIPDIALOG = "UI_FUNCTIONTIPDIALOG";
    public const string UI_FUNCTIONTIPDIALOG_1 = "UI_FUNCTIONTIPDIALOG_1";
    public const string UI_FUNCTIONTIPDIALOG_2 = "UI_FUNCTIONTIPDIALOG_2";
    public const string UI_FUNCTIONTIPDIALOG_3 = "UI_FUNCTIONTIPDIALOG_3";
    public const string HIREDTIMES = "HIREDTIMES";
    public const string HIREDTIMES_1 = "HIREDTIMES_1";
    /// <summary>
    /// LEVELSHOWCONTROLLER_INITSHOW has 3 members, up to _2, and LEVELSHOWCONTROLLER_UPDATELOCK has
    /// 2, up to _1. They share the LEVELSHOWCONTROLLER_ prefix but are separate series, and each
    /// counts from _1 on its own.
    /// </summary>
    public const string LEVELSHOWCONTROLLER_INITSHOW = "LEVELSHOWCONTROLLER_INITSHOW";
    public const string LEVELSHOWCONTROLLER_INITSHOW_1 = "LEVELSHOWCONTROLLER_INITSHOW_1";
    public const string LEVELSHOWCONTROLLER_INITSHOW_2 = "LEVELSHOWCONTROLLER_INITSHOW_2";
    public const string LEVELSHOWCONTROLLER_UPDATELOCK = "LEVELSHOWCONTROLLER_UPDATELOCK";
    public const string LEVELSHOWCONTROLLER_UPDATELOCK_1 = "LEVELSHOWCONTROLLER_UPDATELOCK_1";
    /// <summary>
    /// UI_LEVELINFO counts up to _4, five members.
    /// </summary>
    public const string UI_LEVELINFO = "UI_LEVELINFO";
    public const string UI_LEVELINFO_1 = "UI_LEVELINFO_1";
    public const string UI_LEVELINFO_2 = "UI_LEVELINFO_2";
    public const string UI_LEVELINFO_3 = "UI_LEVELINFO_3";
    public const string UI_LEVELINFO_4 = "UI_LEVELINFO_4";
    /// <summary>
    /// UI_BINDINGDIALOGCONTROLLER counts up to _6, seven members.
    /// </summary>
    public const string UI_BINDINGDIALOGCONTROLLER = "UI_BINDINGDIALOGCONTROLLER";
    public const string UI_BINDINGDIALOGCONTROLLER_1 = "UI_BINDINGDIALOGCONTROLLER_1";
    public const string UI_BINDINGDIALOGCONTROLLER_2 = "UI_BINDINGDIALOGCONTROLLER_2";
    public const string UI_BINDINGDIALOGCONTROLLER_3 = "UI_BINDINGDIALOGCONTROLLER_3";
    public const string UI_BINDINGDIALOGCONTROLLER_4 = "UI_BINDINGDIALOGCONTROLLER_4";
    public const string UI_BINDINGDIALOGCONTROLLER_5 = "UI_BINDINGDIALOGCONTROLLER_5";
    public const string UI_BINDINGDIALOGCONTROLLER_6 = "UI_BINDINGDIALOGCONTROLLER_6";
    /// <summary>
    /// UI_FORGETPASSWORDDIALOGCONTROLLER plus _1 through _15 makes 16 members.
    /// </summary>
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER = "UI_FORGETPASSWORDDIALOGCONTROLLER";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_1 = "UI_FORGETPASSWORDDIALOGCONTROLLER_1";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_2 = "UI_FORGETPASSWORDDIALOGCONTROLLER_2";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_3 = "UI_FORGETPASSWORDDIALOGCONTROLLER_3";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_4 = "UI_FORGETPASSWORDDIALOGCONTROLLER_4";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_5 = "UI_FORGETPASSWORDDIALOGCONTROLLER_5";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_6 = "UI_FORGETPASSWORDDIALOGCONTROLLER_6";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_7 = "UI_FORGETPASSWORDDIALOGCONTROLLER_7";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_8 = "UI_FORGETPASSWORDDIALOGCONTROLLER_8";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_9 = "UI_FORGETPASSWORDDIALOGCONTROLLER_9";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_10 = "UI_FORGETPASSWORDDIALOGCONTROLLER_10";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_11 = "UI_FORGETPASSWORDDIALOGCONTROLLER_11";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_12 = "UI_FORGETPASSWORDDIALOGCONTROLLER_12";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_13 = "UI_FORGETPASSWORDDIALOGCONTROLLER_13";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_14 = "UI_FORGETPASSWORDDIALOGCONTROLLER_14";
    public const string UI_FORGETPASSWORDDIALOGCONTROLLER_15 = "UI_FORGETPASSWORDDIALOGCONTROLLER_15";
    /// <summary>
    /// UI_LOGINDIALOGCONTROLLER has four members, up to _3, and UI_REGISTDIALOGCONTROLLER after it
    /// has two.
    /// </summary>
    public const string UI_LOGINDIALOGCONTROLLER = "UI_LOGINDIALOGCONTROLLER";
    public const string UI_LOGINDIALOGCONTROLLER_1 = "UI_LOGINDIALOGCONTROLLER_1";
    public const string UI_LOGINDIALOGCONTROLLER_2 = "UI_LOGINDIALOGCONTROLLER_2";
    public const string UI_LOGINDIALOGCONTROLLER_3 = "UI_LOGINDIALOGCONTROLLER_3";
    public const string UI_REGISTDIALOGCONTROLLER = "UI_REGISTDIALOGCONTROLLER";
    public const string UI_REGISTDIALOGCONTROLLER_1 = "UI_REGISTDIALOGCONTROLLER_1";
    /// <summary>
    /// UI_LOTTERYAWARDDATA has three members, up to _2. LOTTERYSHOWCONTROLLER and
    /// BILLINGMANAGER_NETWORKID that follow are singles.
    /// </summary>
    public const string UI_LOTTERYAWARDDATA = "UI_LOTTERYAWARDDATA";
    public const string UI_LOTTERYAWARDDATA_1 = "UI_LOTTERYAWARDDATA_1";
    public const string UI_LOTTERYAWARDDATA_2 = "UI_LOTTERYAWARDDATA_2";
    public const string LOTTERYSHOWCONTROLLER = "LOTTERYSHOWCONTROLLER";
    public const string BILLINGMANAGER_NETWORKID = "BILLINGMANAGER_NETWORKID";
    /// <summary>
    /// UI_LOADINGUSERINFO has members up to _2, and UI_LOADINGUSERINFO_SETCHANGEROOMENABLE follows
    /// as a separate series of 20, up to _19. Both start with UI_LOADINGUSERINFO_, so the text
    /// after that prefix decides the series: digits alone mean the first, SETCHANGEROOMENABLE the
    /// second. For example, UI_LOADINGUSERINFO_1 and UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_1 are
    /// different values.
    /// </summary>
    public const string UI_LOADINGUSERINFO = "UI_LOADINGUSERINFO";
    public const string UI_LOADINGUSERINFO_1 = "UI_LOADINGUSERINFO_1";
    public const string UI_LOADINGUSERINFO_2 = "UI_LOADINGUSERINFO_2";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_1 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_1";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_2 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_2";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_3 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_3";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_4 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_4";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_5 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_5";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_6 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_6";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_7 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_7";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_8 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_8";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_9 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_9";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_10 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_10";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_11 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_11";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_12 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_12";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_13 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_13";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_14 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_14";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_15 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_15";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_16 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_16";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_17 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_17";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_18 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_18";
    public const string UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_19 = "UI_LOADINGUSERINFO_SETCHANGEROOMENABLE_19";
    /// <summary>
    /// MISSIONSHOWCONTROLLER counts up to _13, fourteen members.
    /// </summary>
    public const string MISSIONSHOWCONTROLLER = "MISSIONSHOWCONTROLLER";
    public const string MISSIONSHOWCONTROLLER_1 = "MISSIONSHOWCONTROLLER_1";
    public const string MISSIONSHOWCONTROLLER_2 = "MISSIONSHOWCONTROLLER_2";
    public const string MISSIONSHOWCONTROLLER_3 = "MISSIONSHOWCONTROLLER_3";
    public const string MISSIONSHOWCONTROLLER_4 = "MISSIONSHOWCONTROLLER_4";
    public const string MISSIONSHOWCONTROLLER_5 = "MISSIONSHOWCONTROLLER_5";
    public const string MISSIONSHOWCONTROLLER_6 = "MISSIONSHOWCONTROLLER_6";
    public const string MISSIONSHOWCONTROLLER_7 = "MISSIONSHOWCONTROLLER_7";
    public const string MISSIONSHOWCONTROLLER_8 = "MISSIONSHOWCONTROLLER_8";
    public const string MISSIONSHOWCONTROLLER_9 = "MISSIONSHOWCONTROLLER_9";
    public const string MISSIONSHOWCONTROLLER_10 = "MISSIONSHOWCONTROLLER_10";
    public const string MISSIONSHOWCONTROLLER_11 = "MISSIONSHOWCONTROLLER_11";
    public const string MISSIONSHOWCONTROLLER_12 = "MISSIONSHOWCONTROLLER_12";
    public const string MISSIONSHOWCONTROLLER_13 = "MISSIONSHOWCONTROLLER_13";
    /// <summary>
    /// UI_MUILTYPLAYERBOARD, UI_MUITYPLAYERINFO and UI_MUITYPLAYRANKITEM_UPDATE each spell their
    /// middle part differently. Each value copies its spelling exactly, so the three share only the
    /// prefix UI_MUI.
    /// </summary>
    public const string UI_MUILTYPLAYERBOARD = "UI_MUILTYPLAYERBOARD";
    public const string UI_MUILTYPLAYERBOARD_1 = "UI_MUILTYPLAYERBOARD_1";
    public const string UI_MUITYPLAYERINFO = "UI_MUITYPLAYERINFO";
    /// <summary>
    /// UI_MUITYPLAYRANKITEM_UPDATE plus _1 through _14 makes 15 members.
    /// </summary>
    public const string UI_MUITYPLAYRANKITEM_UPDATE = "UI_MUITYPLAYRANKITEM_UPDATE";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_1 = "UI_MUITYPLAYRANKITEM_UPDATE_1";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_2 = "UI_MUITYPLAYRANKITEM_UPDATE_2";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_3 = "UI_MUITYPLAYRANKITEM_UPDATE_3";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_4 = "UI_MUITYPLAYRANKITEM_UPDATE_4";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_5 = "UI_MUITYPLAYRANKITEM_UPDATE_5";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_6 = "UI_MUITYPLAYRANKITEM_UPDATE_6";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_7 = "UI_MUITYPLAYRANKITEM_UPDATE_7";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_8 = "UI_MUITYPLAYRANKITEM_UPDATE_8";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_9 = "UI_MUITYPLAYRANKITEM_UPDATE_9";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_10 = "UI_MUITYPLAYRANKITEM_UPDATE_10";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_11 = "UI_MUITYPLAYRANKITEM_UPDATE_11";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_12 = "UI_MUITYPLAYRANKITEM_UPDATE_12";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_13 = "UI_MUITYPLAYRANKITEM_UPDATE_13";
    public const string UI_MUITYPLAYRANKITEM_UPDATE_14 = "UI_MUITYPLAYRANKITEM_UPDATE_14";
    /// <summary>
    /// UI_NICKNAMELABEL stands alone and is not part of the NICKNAMEOKBUTTON series above, since
    /// its text begins with UI_.
    /// </summary>
    public const string UI_NICKNAMELABEL = "UI_NICKNAMELABEL";
    /// <summary>
    /// RACEINFOSHOW counts up to _12, thirteen members.
    /// </summary>
    public const string RACEINFOSHOW = "RACEINFOSHOW";
    public const string RACEINFOSHOW_1 = "RACEINFOSHOW_1";
    public const string RACEINFOSHOW_2 = "RACEINFOSHOW_2";
    public const string RACEINFOSHOW_3 = "RACEINFOSHOW_3";
    public const string RACEINFOSHOW_4 = "RACEINFOSHOW_4";
    public const string RACEINFOSHOW_5 = "RACEINFOSHOW_5";
    public const string RACEINFOSHOW_6 = "RACEINFOSHOW_6";
    public const string RACEINFOSHOW_7 = "RACEINFOSHOW_7";
    public const string RACEINFOSHOW_8 = "RACEINFOSHOW_8";
    public const string RACEINFOSHOW_9 = "RACEINFOSHOW_9";
    public const string RACEINFOSHOW_10 = "RACEINFOSHOW_10";
    public const string RACEINFOSHOW_11 = "RACEINFOSHOW_11";
    public const string RACEINFOSHOW_12 = "RACEINFOSHOW_12";
    /// <summary>
    /// RANDOMPROP_INIT counts up to _4, five members.
    /// </summary>
    public const string RANDOMPROP_INIT = "RANDOMPROP_INIT";
    public const string RANDOMPROP_INIT_1 = "RANDOMPROP_INIT_1";
    public const string RANDOMPROP_INIT_2 = "RANDOMPROP_INIT_2";
    public const string RANDOMPROP_INIT_3 = "RANDOMPROP_INIT_3";
    public const string RANDOMPROP_INIT_4 = "RANDOMPROP_INIT_4";
    /// <summary>
    /// UI_RANKCOMPITEMSHOW and UI_RANKDIAMONDITEMSHOW are two singles with no numbered companions.
    /// </summary>
    public const string UI_RANKCOMPITEMSHOW = "UI_RANKCOMPITEMSHOW";
    public const string UI_RANKDIAMONDITEMSHOW = "UI_RANKDIAMONDITEMSHOW";
    /// <summary>
    /// DIAMONDBUYQUEUE counts up to _8, nine members.
    /// </summary>
    public const string DIAMONDBUYQUEUE = "DIAMONDBUYQUEUE";
    public const string DIAMONDBUYQUEUE_1 = "DIAMONDBUYQUEUE_1";
    public const string DIAMONDBUYQUEUE_2 = "DIAMONDBUYQUEUE_2";
    public const string DIAMONDBUYQUEUE_3 = "DIAMONDBUYQUEUE_3";
    public const string DIAMONDBUYQUEUE_4 = "DIAMONDBUYQUEUE_4";
    public const string DIAMONDBUYQUEUE_5 = "DIAMONDBUYQUEUE_5";
    public const string DIAMONDBUYQUEUE_6 = "DIAMONDBUYQUEUE_6";
    public const string DIAMONDBUYQUEUE_7 = "DIAMONDBUYQUEUE_7";
    public const string DIAMONDBUYQUEUE_8 = "DIAMONDBUYQUEUE_8";
    /// <summary>
    /// TYPEINFOCONTROLLER has two members, the base and _1.
    /// </summary>
    public const string TYPEINFOCONTROLLER = "TYPEINFOCONTROLLER";
    public const string TYPEINFOCONTROLLER_1 = "TYPEINFOCONTROLLER_1";
    /// <summary>
    /// UPDATEUNITBUTTON stands alone, and UI_UPDATEUNITINFO below it has four members, up to _3.
    /// </summary>
    public const string UPDATEUNITBUTTON = "UPDATEUNITBUTTON";
    public const string UI_UPDATEUNITINFO = "UI_UPDATEUNITINFO";
    public const string UI_UPDATEUNITINFO_1 = "UI_UPDATEUNITINFO_1";
    public const string UI_UPDATEUNITINFO_2 = "UI_UPDATEUNITINFO_2";
    public const string UI_UPDATEUNITINFO_3 = "UI_UPDATEUNITINFO_3";
    /// <summary>
    /// WEAPONSHOWCONTROLLER counts up to _3, four members.
    /// </summary>
    public const string WEAPONSHOWCONTROLLER = "WEAPONSHOWCONTROLLER";
    public const string WEAPONSHOWCONTROLLER_1 = "WEAPONSHOWCONTROLLER_1";
    public const string WEAPONSHOWCONTROLLER_2 = "WEAPONSHOWCONTROLLER_2";
    public const string WEAPONSHOWCONTROLLER_3 = "WEAPONSHOWCONTROLLER_3";
    /// <summary>
    /// NETCOMM_UPDATE and NETCOMM_IF share a prefix but are two singles, not a numbered series,
    /// since neither ends in digits.
    /// </summary>
    public const string NETCOMM_UPDATE = "NETCOMM_UPDATE";
    public const string NETCOMM_IF = "NETCOMM_IF";
    /// <summary>
    /// CURRENCY_SIGN closes the class as one more single. Like every member above, its value is its
    /// own name. A const string can also serve as a case label in a switch statement, which a
    /// static readonly field could not.
    /// </summary>
    public const string CURRENCY_SIGN = "CURRENCY_SIGN";
}
