#if !UNITY_IOS
using UnityEngine;

using WelriMex;
using WelriMex.Auth;
using WelriMex.Data;
using WelriMex.Logic;
using WelriMex.Network;

using PelbeLor.Library;

public class NetworkTestPrefab : MonoBehaviour
{ 
    static System.Action JoinSuccessAction;
    static System.Action<JoinErrorType> JoinErrorAction;
    static System.Action<LoginErrorType> LoginFailedAction;


	// Use this for initialization
	void Start ()
    {
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

        TMonoSingleton<PlatformManager>.Create();
        TMonoSingleton<NetworkManager>.Create();

        var nickname = "ab" + System.DateTime.Now.Ticks;

        NetworkConfig.RequestUrl = NetworkConfig.RequestUrl_Dev;
        NetworkConfig.LoginUrl = NetworkConfig.LoginUrl_Dev;
        NetworkConfig.JoinUrl = NetworkConfig.JoinUrl_Dev;
        NetworkConfig.CashUrl = NetworkConfig.CashUrl_Dev;

        // Join Event
        TMonoSingleton<PlatformManager>.Instance.OnJoinSuccessEvent += () =>
        {
            TMonoSingleton<PlatformManager>.Instance.Login(true);
        };
        TMonoSingleton<PlatformManager>.Instance.OnJoinFailedEvent += (error) =>
        {
        };
        TMonoSingleton<PlatformManager>.Instance.OnLoginSuccessEvent += (result) =>
        {
            //Coupon
            //BattleComicsCoupon
            {
                var battleComicsCouponRequest = new BattleComicsCouponRequest();

                battleComicsCouponRequest.deviceId = SystemInfo.deviceUniqueIdentifier;

                TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleComicsCouponRequest, BattleComicsCouponResult>(battleComicsCouponRequest,
                    (battleComicsCouponResult) =>
                    {
                    },
                    (error) =>
                    {
                    });
            }

            //gameLanding
            //GameLandingUserDataRequest
            {
                var userDataRequest = new GameLandingUserDataRequest();

                TMonoSingleton<NetworkManager>.Instance.RequestMessage<GameLandingUserDataRequest, GameLandingUserDataResult>(userDataRequest,
                    (requestResult) =>
                    {
                        //platformChange
                        //PlatformChangeRequest
                        {
                            var platformChangeRequest = new PlatformChangeRequest();

                            var newAuthData = new FacebookAuthenticationData();
                            newAuthData.id = "fbtesttest";
                            newAuthData.token = "token";

                            platformChangeRequest.authData = new PlatformAuthenticationData()
                            {
                                payload = ProtobuffUtil<FacebookAuthenticationData>.Serialize(newAuthData),
                                platformType = (int)AccountPlatformType.kFacebook,
                            };

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(platformChangeRequest,
                                () =>
                                {
                                    
                                },
                                (error) =>
                                {
                                    if (error == RequestErrorType.kPlatformAlreadyJoined)
                                    {
                                        var platformOverwriteRequest = new PlatformOverwriteRequest();

                                        platformOverwriteRequest.authData = new PlatformAuthenticationData()
                                        {
                                            payload = ProtobuffUtil<FacebookAuthenticationData>.Serialize(newAuthData),
                                            platformType = (int)AccountPlatformType.kFacebook,
                                        };

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(platformOverwriteRequest,
                                            () =>
                                            {
                                                 
                                            },
                                            (overwriteError) =>
                                            {
                                                
                                            });

                                        return;
                                    }
                                });
                        }
                        
                        //cbt coupon
                        {
                            var cbtCouponRequest = new CBTCouponRequest();

                            cbtCouponRequest.deviceId = SystemInfo.deviceUniqueIdentifier;
                            cbtCouponRequest.phone = "01012345678";

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(cbtCouponRequest,
                                () =>
                                {
                                }, (error) =>
                                {
                                });
                        }
                        //social
                        {
                            var socialDataRequest = new SocialDataRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<SocialDataRequest, SocialDataResult>(socialDataRequest,
                                (socialDataResult) =>
                                {
                                },
                                (error) =>
                                {
                                
                                });
                        }

                        //socialDataRequest friendrecommend
                        {
                            var friendRecommendRequest = new FriendRecommendRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<FriendRecommendRequest, FriendRecommendResult>(friendRecommendRequest,
                                (friendRecommendResult) =>
                                {

                                },
                                (error) =>
                                {

                                });
                        }
                        //socialDataRequest guildrecommend
                        {
                            var guildRecommendRequest = new GuildRecommendRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildRecommendRequest, GuildRecommendResult>(guildRecommendRequest,
                                (guildRecommendResult) =>
                                {

                                },
                                (error) =>
                                {

                                });
                        }

                        //store
                        {
                            var storePackageDataRequest = new StorePackageDataRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<StorePackageDataRequest, StorePackageDataResult>(storePackageDataRequest,
                                (storePackageDataResult) =>
                                {
                                },
                                (error) =>
                                {
                                
                                });
                        }

                        //spinboardUnlock
                        {
                            var spinboardUnlockRequest = new SpinboardUnlockRequest();
                            spinboardUnlockRequest.dataId = 2;
                            spinboardUnlockRequest.level = 1;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<SpinboardUnlockRequest, SpinboardUnlockResult>(spinboardUnlockRequest,
                                (spinboardUnlockResult) =>
                                {
                                    //spinboardEquip
                                    {
                                        var spinboardEquipRequest = new SpinboardEquipRequest();

                                        spinboardEquipRequest.spinboardId = spinboardUnlockResult.spinboardInfo.spinboardId;

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(spinboardEquipRequest,
                                            () =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            
                                            });

                                        return;
                                    }
                                },
                                (error) =>
                                {
                                
                                });
                        }

                        {
                            var attendanceRewardRequest = new AttendanceRewardRequest();
                            attendanceRewardRequest.attendanceId = 1;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<AttendanceRewardRequest, AttendanceRewardResult>(attendanceRewardRequest,
                                (attendanceRewardResult) =>
                                {

                                },
                                (error) =>
                                {

                                });
                        }

                        {
                            var attendanceRewardRequest = new AttendanceRewardRequest();
                            attendanceRewardRequest.attendanceId = 2;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<AttendanceRewardRequest, AttendanceRewardResult>(attendanceRewardRequest,
                                (attendanceRewardResult) =>
                                {

                                },
                                (error) =>
                                {

                                });
                        }

                        //vip
                        {
                            var vipDataRequest = new VipDataRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<VipDataRequest, VipDataResult>(vipDataRequest,
                                (vipDataResult) =>
                                {
                                },
                                (error) =>
                                {
                                
                                });
                        }

                        //guild
                        {
                            //create
                            var guildCreateRequest = new GuildCreateRequest();

                            guildCreateRequest.name = nickname.Substring(0,10);
                            guildCreateRequest.desc = "설명충";
                            guildCreateRequest.emblem = 1;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildCreateRequest, GuildCreateResult>(guildCreateRequest,
                                (guildCreateResult) =>
                                {
                                    //centerAPI
                                    {
                                        var guildRankingRequest = new GuildRankingRequest();

                                        guildRankingRequest.guildIds = new System.Collections.Generic.List<ulong>() { guildCreateResult.guildId };

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildRankingRequest, GuildRankingResult>(guildRankingRequest,
                                            (guildRankingResult) =>
                                            {
                                            },
                                            (error) =>
                                            {

                                            });
                                    }

                                    //centerAPI
                                    {
                                        var guildRankingRangeRequest = new GuildRankingRangeRequest();

                                        guildRankingRangeRequest.start = 1;
                                        guildRankingRangeRequest.stop = 5;
                                        guildRankingRangeRequest.rankingType = 1;

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildRankingRangeRequest, GuildRankingRangeResult>(guildRankingRangeRequest,
                                            (guildRankingRangeResult) =>
                                            {
                                            },
                                            (error) =>
                                            {

                                            });
                                    }

                                    //guildattendance
                                    {
                                        var guildAttendanceRequest = new GuildAttendanceRequest();

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildAttendanceRequest, GuildAttendanceResult>(guildAttendanceRequest,
                                            (guildAttendanceResult) =>
                                            {
                                            },
                                            (error) =>
                                            {

                                            });
                                    }

                                    //guildAttendanceReward
                                    {
                                        var guildAttendanceRewardRequest = new GuildAttendanceRewardRequest();

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildAttendanceRewardRequest, GuildAttendanceRewardResult>(guildAttendanceRewardRequest,
                                            (guildAttendanceRewardResult) =>
                                            {
                                            },
                                            (error) =>
                                            {

                                            });
                                    }

                                    //NetworkResult.GUILD_LEAVE_TYPE_DIRECT     =
                                    {
                                        var guildLeaveRequest = new GuildLeaveRequest();

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(guildLeaveRequest,
                                            () =>
                                            {

                                            },
                                            (error) =>
                                            {

                                            });
                                    }

                                    //NetworkResult.GUILD_LEAVE_TYPE_SECESSION_BAN              =
                                    {
                                        var guildBanRequest = new GuildBanRequest();

                                        guildBanRequest.uid = 2;

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(guildBanRequest,
                                            () =>
                                            {

                                            },
                                            (error) =>
                                            {

                                            });
                                    }
                                    //NetworkResult.GUILD_CHANGE_MASTER         =
                                    {
                                        var guildAdminChangeRequest = new GuildAdminChangeRequest();

                                        guildAdminChangeRequest.uid = 2;

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(guildAdminChangeRequest,
                                            () =>
                                            {

                                            },
                                            (error) =>
                                            {

                                            });
                                    }
                                    //NetworkResult.GUILD_CHANGE_SUB_ADMIN            =
                                    {
                                        var guildSubAdminChangeRequest = new GuildSubAdminChangeRequest();

                                        guildSubAdminChangeRequest.uid = 2;
                                        guildSubAdminChangeRequest.isSubAdmin = true;

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(guildSubAdminChangeRequest,
                                            () =>
                                            {

                                            },
                                            (error) =>
                                            {

                                            });
                                    }
                                    //NetworkResult.GUILD_CHANGE_NAME           =
                                    {
                                        var guildNameChangeRequest = new GuildNameChangeRequest();

                                        guildNameChangeRequest.name = nickname + "2";

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(guildNameChangeRequest,
                                            () =>
                                            {

                                            },
                                            (error) =>
                                            {
                                            });
                                    }
                                    //NetworkResult.GUILD_CHANGE_INTRODUCTION       =
                                    {
                                        var guildDescChangeRequest = new GuildDescChangeRequest();

                                        guildDescChangeRequest.desc = "설명충2";

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(guildDescChangeRequest,
                                            () =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            });
                                    }
                                    //NetworkResult.GUILD_CHANGE_EMBLEM         =
                                    {
                                        var guildEmblemChangeRequest = new GuildEmblemChangeRequest();

                                        guildEmblemChangeRequest.emblem = 1;

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(guildEmblemChangeRequest,
                                            () =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            });
                                    }

                                    //GuildUserDataResult
                                    {
                                        var guildUserDataRequest = new GuildUserDataRequest();

                                        guildUserDataRequest.uids = new System.Collections.Generic.List<ulong>() { result.uid };

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildUserDataRequest, GuildUserDataResult>(guildUserDataRequest,
                                            (guildUserDataResult) =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            });
                                    }

                                    //GuildDataRequest                                                  =
                                    {
                                        var guildDataRequest = new GuildDataRequest();

                                        guildDataRequest.guildIds = new System.Collections.Generic.List<ulong> { guildCreateResult.guildId };

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildDataRequest, GuildDataResult>(guildDataRequest,
                                            (guildDataResult) =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            });
                                    }

                                    //GuildMemberDataResult guild info
                                    {
                                        var guildMemberDataRequest = new GuildMemberDataRequest();

                                        guildMemberDataRequest.guildId = guildCreateResult.guildId;

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildMemberDataRequest, GuildMemberDataResult>(guildMemberDataRequest,
                                            (guildMemberDataResult) =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            });
                                    }

                                    {
                                        var guildNoticeDataRequest = new GuildNoticeDataRequest();

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildNoticeDataRequest, GuildNoticeDataResult>(guildNoticeDataRequest,
                                            (guildNoticeDataResult) =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            });
                                    }

                                    {
                                        var guildNoticeRequest = new GuildNoticeRequest();

                                        guildNoticeRequest.notice = "너뭄낳다";

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildNoticeRequest, GuildNoticeResult>(guildNoticeRequest,
                                            (guildNoticeResult) =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            });
                                    }

                                    {
                                        var guildRaidDataRequest = new GuildRaidDataRequest();

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildRaidDataRequest, GuildRaidDataResult>(guildRaidDataRequest,
                                            (guildRaidDataResult) =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            });
                                    }

                                    {
                                        var guildJoinRequestDataRequest = new GuildJoinRequestDataRequest();

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildJoinRequestDataRequest, GuildJoinRequestDataResult>(guildJoinRequestDataRequest,
                                            (guildJoinRequestDataResult) =>
                                            {
                                            },
                                            (error) =>
                                            {
                                            });
                                    }

                                    //GuildDeleteRequest
                                    {
                                        var guildDeleteRequest = new GuildDeleteRequest();

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage(guildDeleteRequest,
                                            () =>
                                            {
                                                {
                                                    var guildSearchRequest = new GuildSearchRequest();

                                                    guildSearchRequest.name = "123";

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildSearchRequest, GuildSearchResult>(guildSearchRequest,
                                                        (guildSearchResult) =>
                                                        {
                                                        },
                                                        (error) =>
                                                        {

                                                        });
                                                }
                                                {
                                                    var guildJoinRequest = new GuildJoinRequest();

                                                    guildJoinRequest.guildId = 1;

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage(guildJoinRequest,
                                                        () =>
                                                        {
                                                            {
                                                                var guildJoinDataRequest = new GuildJoinDataRequest();

                                                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildJoinDataRequest, GuildJoinDataResult>(guildJoinDataRequest,
                                                                    (guildJoinDataResult) =>
                                                                    {
                                                                    },
                                                                    (error) =>
                                                                    {
                                                                    });
                                                            }

                                                            {
                                                                var guildJoinCancelRequest = new GuildJoinCancelRequest();

                                                                guildJoinCancelRequest.guildId = 1;

                                                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildJoinCancelRequest, GuildJoinCancelResult>(guildJoinCancelRequest,
                                                                    (guildJoinCancelResult) =>
                                                                    {
                                                                    
                                                                    },
                                                                    (error) =>
                                                                    {
                                                                    });
                                                            }
                                                        },
                                                        (error) =>
                                                        {

                                                        });
                                                }

                                                
                                            },
                                            (error) =>
                                            {
                                            });
                                    }
                                },
                                (error) =>
                                {
                            });
                        }

                        //dungeon
                        {
                            {
                                var dungeonUseClearTicketRequest = new DungeonUseClearTicketRequest();

                                dungeonUseClearTicketRequest.chapter = 1;
                                dungeonUseClearTicketRequest.stage = 1;
                                dungeonUseClearTicketRequest.count = 10;

                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonUseClearTicketRequest, DungeonUseClearTicketResult>(dungeonUseClearTicketRequest,
                                    (dungeonUseClearTicketResult) =>
                                    {
                                    },
                                    (error) =>
                                    {
                                    });
                            }
                            {
                                var dungeonHelperRequest = new DungeonHelperRequest();

                                dungeonHelperRequest.isRefresh = false;

                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonHelperRequest, DungeonHelperResult>(dungeonHelperRequest,
                                    (dungeonHelperResult) =>
                                    {
                                    },
                                    (error) =>
                                    {
                                    });
                            }

                            {
                                var dungeonEnterRequest = new DungeonEnterRequest();

                                dungeonEnterRequest.chapter = 1;
                                dungeonEnterRequest.stage = 1;
                                dungeonEnterRequest.deckId = 1;

                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonEnterRequest, DungeonEnterResult>(dungeonEnterRequest,
                                    (dungeonEnterResult) =>
                                    {
                                        for (int respin = 1; respin < 10; respin++)
                                        {
                                            var dungeonRespinRequest = new DungeonRespinRequest();

                                            dungeonRespinRequest.instanceId = dungeonEnterResult.dungeonInfo.instanceId;
                                            dungeonRespinRequest.respinCount = respin;

                                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(dungeonRespinRequest,
                                                () =>
                                                {
                                                },
                                                (error) =>
                                                {
                                                });
                                        }

                                        var dungeonClearRequest = new DungeonClearRequest();

                                        dungeonClearRequest.instanceId = dungeonEnterResult.dungeonInfo.instanceId;
                                        dungeonClearRequest.treasureBoxKey = 5;
                                        dungeonClearRequest.isSuccess = true;

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonClearRequest, DungeonClearResult>(dungeonClearRequest,
                                            (dungeonClearResult) =>
                                            {
                                                //user
                                                {
                                                    var dungeonClaimTresureBoxRewardRequest = new DungeonClaimTresureBoxRewardRequest();

                                                    dungeonClaimTresureBoxRewardRequest.instanceId = dungeonEnterResult.dungeonInfo.instanceId;

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<DungeonClaimTresureBoxRewardRequest, DungeonClaimTresureBoxRewardResult>(
                                                        dungeonClaimTresureBoxRewardRequest,
                                                        (dungeonClaimTresureBoxRewardResult) =>
                                                        {
                                                        },
                                                        (error) =>
                                                        {
                                                        });
                                                }
                                                {
                                                    var missionClearRequest = new MissionClearRequest();

                                                    missionClearRequest.missionId = 10003;

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<MissionClearRequest, MissionClearResult>(missionClearRequest,
                                                        (missionClearResult) =>
                                                        {

                                                        },
                                                        (error) =>
                                                        {

                                                        });
                                                }

                                                {
                                                    var missionClearRequest = new MissionClearRequest();

                                                    missionClearRequest.missionId = 20901;

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<MissionClearRequest, MissionClearResult>(missionClearRequest,
                                                        (missionClearResult) =>
                                                        {
                                                        },
                                                        (error) =>
                                                        {

                                                        });
                                                }
                                                //infiniteData
                                                {
                                                    var battleInfiniteDataRequest = new BattleInfiniteDataRequest();

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleInfiniteDataRequest, BattleInfiniteDataResult>(battleInfiniteDataRequest,
                                                        (battleInfiniteDataResult) =>
                                                        {
                                                        },
                                                        (error) =>
                                                        {
                                                        });
                                                }

                                                {
                                                    var battleInfiniteRankingRequest = new BattleInfiniteRankingRequest();

                                                    battleInfiniteRankingRequest.start = 6;
                                                    battleInfiniteRankingRequest.stop = 10;

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleInfiniteRankingRequest, BattleInfiniteRankingResult>(battleInfiniteRankingRequest,
                                                        (battleInfiniteRankingResult) =>
                                                        {
                                                        },
                                                        (error) =>
                                                        {
                                                        
                                                        });
                                                }

                                                {
                                                    var battleInfiniteUserRankingRequest = new BattleInfiniteUserRankingRequest();

                                                    battleInfiniteUserRankingRequest.uids = new System.Collections.Generic.List<ulong>() { 295, 294 };

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleInfiniteUserRankingRequest, BattleInfiniteUserRankingResult>(battleInfiniteUserRankingRequest,
                                                        (battleInfiniteUserRankingResult) =>
                                                        {
                                                        },
                                                        (error) =>
                                                        {

                                                        });
                                                }
                                                //infiniteEnter
                                                {
                                                    var battleInfiniteEnterRequest = new BattleInfiniteEnterRequest();

                                                    battleInfiniteEnterRequest.deckId = 1;

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleInfiniteEnterRequest, BattleInfiniteEnterResult>(battleInfiniteEnterRequest,
                                                        (battleInfiniteEnterResult) =>
                                                        {
                                                            //infiniteClear
                                                            {
                                                                var battleInfiniteClearRequest = new BattleInfiniteClearRequest();

                                                                battleInfiniteClearRequest.instanceId = battleInfiniteEnterResult.dungeonInfo.instanceId;
                                                                battleInfiniteClearRequest.clearTurn = 12;
                                                                battleInfiniteClearRequest.isSuccess = true;

                                                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleInfiniteClearRequest, BattleInfiniteClearResult>(battleInfiniteClearRequest,
                                                                    (battleInfiniteClearResult) =>
                                                                    {
                                                                        //week
                                                                        {
                                                                            var battleDayOfWeekEnterRequest = new BattleDayOfWeekEnterRequest();

                                                                            battleDayOfWeekEnterRequest.chapter = 1;
                                                                            battleDayOfWeekEnterRequest.stage = 1;
                                                                            battleDayOfWeekEnterRequest.deckId = 1;

                                                                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleDayOfWeekEnterRequest, BattleDayOfWeekEnterResult>(battleDayOfWeekEnterRequest,
                                                                                (battleDayOfWeekEnterResult) =>
                                                                                {
                                                                                    var battleDayOfWeekClearRequest = new BattleDayOfWeekClearRequest();

                                                                                    battleDayOfWeekClearRequest.instanceId = battleDayOfWeekEnterResult.dungeonInfo.instanceId;
                                                                                    battleDayOfWeekClearRequest.clearTurn = 12;
                                                                                    battleDayOfWeekClearRequest.isSuccess = true;

                                                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleDayOfWeekClearRequest, BattleDayOfWeekClearResult>(battleDayOfWeekClearRequest,
                                                                                        (battleDayOfWeekClearResult) =>
                                                                                        {
                                                                                        },
                                                                                        (error) =>
                                                                                        {
                                                                                        });
                                                                                },
                                                                                (error) =>
                                                                                {

                                                                                });
                                                                        }
                                                                    },
                                                                    (error) =>
                                                                    {

                                                                    });
                                                            }
                                                        },
                                                        (error) =>
                                                        {
                                                        });
                                                }
                                            },
                                            (error) =>
                                            {
                                                });
                                    },
                                    (error) =>
                                    {
                                    });
                            }
                        }

                        //battlefield
                        {
                            {
                                var battleFieldRaidDataRequest = new BattleFieldRaidDataRequest();

                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleFieldRaidDataRequest, BattleFieldRaidDataResult>(battleFieldRaidDataRequest,
                                    (battleFieldRaidDataResult) =>
                                    {
                                    },
                                    (error) =>
                                    {
                                    });
                            }

                            //fieldRaid
                            {
                                var battleFieldRaidEnterRequest = new BattleFieldRaidEnterRequest();

                                battleFieldRaidEnterRequest.fieldRaidId = 1;
                                battleFieldRaidEnterRequest.stage = 1;
                                battleFieldRaidEnterRequest.deckId = 1;

                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleFieldRaidEnterRequest, BattleFieldRaidEnterResult>(battleFieldRaidEnterRequest,
                                    (battleFieldRaidEnterResult) =>
                                    {
                                        var battleFieldRaidClearRequest = new BattleFieldRaidClearRequest();

                                        battleFieldRaidClearRequest.instanceId = battleFieldRaidEnterResult.dungeonInfo.instanceId;
                                        battleFieldRaidClearRequest.clearTurn = 12;
                                        battleFieldRaidClearRequest.isSuccess = false;
                                        battleFieldRaidClearRequest.damage = 100;

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleFieldRaidClearRequest, BattleFieldRaidClearResult>(battleFieldRaidClearRequest,
                                            (battleFieldRaidClearResult) =>
                                            {
                                                //guildRaid
                                                {
                                                    var guildRaidEnterRequest = new GuildRaidEnterRequest();

                                                    guildRaidEnterRequest.chapter = 1;
                                                    guildRaidEnterRequest.stage = 2;
                                                    guildRaidEnterRequest.deckId = 1;

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildRaidEnterRequest, GuildRaidEnterResult>(guildRaidEnterRequest,
                                                        (guildRaidEnterResult) =>
                                                        {
                                                            var guildRaidClearRequest = new GuildRaidClearRequest();

                                                            guildRaidClearRequest.instanceId = guildRaidEnterResult.dungeonInfo.instanceId;
                                                            guildRaidClearRequest.clearWave = 3;
                                                            guildRaidClearRequest.lastWaveDamage = 100;
                                                            guildRaidClearRequest.allDamage = 1000;

                                                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<GuildRaidClearRequest, GuildRaidClearResult>(guildRaidClearRequest,
                                                                (guildRaidClearResult) =>
                                                                {
                                                                },
                                                                (error) =>
                                                                {
                                                                });
                                                        },
                                                        (error) =>
                                                        {
                                                        });
                                                }
                                            },
                                            (error) =>
                                            {
                                            });
                                    },
                                    (error) =>
                                    {
                                    });
                            }

                            {
                                var battleWeekDataRequest = new BattleWeekDataRequest();

                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleWeekDataRequest, BattleWeekDataResult>(battleWeekDataRequest,
                                        (battleWeekDataResult) =>
                                        {
                                            var battleWeekEnterRequest = new BattleWeekEnterRequest();

                                            battleWeekEnterRequest.weekId = battleWeekDataResult.weekId;
                                            battleWeekEnterRequest.chapter = battleWeekDataResult.easyChapter;
                                            battleWeekEnterRequest.stage = 1;

                                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleWeekEnterRequest, BattleWeekEnterResult>(battleWeekEnterRequest,
                                                (battleWeekEnterResult) =>
                                                {
                                                    var battleWeekClearRequest = new BattleWeekClearRequest();

                                                    battleWeekClearRequest.instanceId = battleWeekEnterResult.dungeonInfo.instanceId;
                                                    battleWeekClearRequest.clearTurn = 12;
                                                    battleWeekClearRequest.isSuccess = true;

                                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<BattleWeekClearRequest, BattleWeekClearResult>(battleWeekClearRequest,
                                                        (battleWeekClearResult) =>
                                                        {

                                                        },
                                                        (error) =>
                                                        {

                                                        });
                                                },
                                                (error) =>
                                                {

                                                });
                                        },
                                        (error) =>
                                        {

                                        });
                            }
                        }

                        //itemCraft
                        {
                            var itemCraftRequest = new ItemCraftRequest();

                            itemCraftRequest.craftId = 103;
                            itemCraftRequest.count = 1;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<ItemCraftRequest, ItemCraftResult>(itemCraftRequest,
                                (itemCraftResult) => { },
                                (error) =>
                                {

                                });
                        }

                        //store
                        {
                            var storeDataRequest = new StoreDataRequest();

                            storeDataRequest.storeType = (int)StoreType.kCurrency;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<StoreDataRequest, StoreDataResult>(storeDataRequest,
                                (storeDataResult) =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }
                        {
                            var storeUpdateRequest = new StoreUpdateRequest();

                            storeUpdateRequest.storeId = 5;
                            storeUpdateRequest.isForce = true;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<StoreUpdateRequest, StoreUpdateResult>(storeUpdateRequest,
                                (storeUpdateResult) =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }
                        {
                            var storeStockBuyRequest = new StoreStockBuyRequest();

                            storeStockBuyRequest.storeId = 6;
                            storeStockBuyRequest.productId = 609001;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<StoreStockBuyRequest, StoreStockBuyResult>(storeStockBuyRequest,
                                (storeStockBuyResult) =>
                                {
                                },
                                (error) =>
                                {
                                
                                });
                        }
                        {
                            var storeSlotUnlockRequest = new StoreSlotUnlockRequest();

                            storeSlotUnlockRequest.storeId = 5;
                            storeSlotUnlockRequest.slotPos = 1;
                            storeSlotUnlockRequest.isCash = true;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<StoreSlotUnlockRequest, StoreSlotUnlockResult>(storeSlotUnlockRequest,
                                (storeSlotUnlockResult) =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }

                        //storeSummon
                        {
                            var storeSummonDataRequest = new StoreSummonDataRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<StoreSummonDataRequest, StoreSummonDataResult>(storeSummonDataRequest,
                                (storeSummonDataResult) =>
                                {
                                    for (int i = 0; i < 2; i++)
                                    {
                                        var storeSummonStockBuyRequest = new StoreSummonStockBuyRequest();

                                        storeSummonStockBuyRequest.storeSummonId = storeSummonDataResult.storeSummonList[0].storeId;
                                        storeSummonStockBuyRequest.button = storeSummonDataResult.storeSummonList[0].stockList[0].button;
                                        storeSummonStockBuyRequest.isFree = true; 

                                        TMonoSingleton<NetworkManager>.Instance.RequestMessage<StoreSummonStockBuyRequest, StoreSummonStockBuyResult>(storeSummonStockBuyRequest,
                                            (storeSummonStockBuyResult) =>
                                            {
                                            },
                                            (error) =>
                                            {

                                            });
                                    }
                                },
                                (error) =>
                                {

                                });
                        }

                        //mission
                        {
                            var missionDataRequest = new MissionDataRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<MissionDataRequest, MissionDataResult>(missionDataRequest,
                                (missionDataResult) =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }

                        //monsterCard
                        {
                            var monsterCardLevelUpRequest = new MonsterCardLevelUpRequest();

                            monsterCardLevelUpRequest.cardId = requestResult.monsterCardInfos[0].cardId;
                            monsterCardLevelUpRequest.materialList = new System.Collections.Generic.List<ulong>();

                            monsterCardLevelUpRequest.materialList.Add(requestResult.monsterCardInfos[1].cardId);
                            monsterCardLevelUpRequest.materialList.Add(requestResult.monsterCardInfos[2].cardId);

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(monsterCardLevelUpRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }
                        {
                            var monsterCardGradeUpgradeRequest = new MonsterCardGradeUpgradeRequest();

                            monsterCardGradeUpgradeRequest.cardId = requestResult.monsterCardInfos[0].cardId;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(monsterCardGradeUpgradeRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }
                        {
                            var monsterCardActiveSkillLevelUpRequest = new MonsterCardActiveSkillLevelUpRequest();

                            monsterCardActiveSkillLevelUpRequest.cardId = requestResult.monsterCardInfos[0].cardId;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(monsterCardActiveSkillLevelUpRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }

                        {
                            var monsterCardSellRequest = new MonsterCardSellRequest();

                            monsterCardSellRequest.targetList = new System.Collections.Generic.List<ulong>();
                            monsterCardSellRequest.targetList.Add(requestResult.monsterCardInfos[3].cardId);

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<MonsterCardSellRequest, MonsterCardSellResult>(monsterCardSellRequest,
                                (monsterCardSellResult) =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }

                        {
                            var monsterCardLockRequest = new MonsterCardLockRequest();

                            monsterCardLockRequest.cardId = requestResult.monsterCardInfos[0].cardId;
                            monsterCardLockRequest.isLock = true;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(monsterCardLockRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }

                        {
                            var monsterCardSlotAddRequest = new MonsterCardSlotAddRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(monsterCardSlotAddRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }

                        {
                            var monsterCardDeckAddRequest = new MonsterCardDeckAddRequest();

                            monsterCardDeckAddRequest.deckId = 2;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(monsterCardDeckAddRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }
                        
                        //equipment

                        {
                            var equipmentEnhanceRequest = new EquipmentEnhanceRequest();

                            equipmentEnhanceRequest.equipId = requestResult.equipmentInfos[0].equipId;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(equipmentEnhanceRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }

                        {
                            var equipmentSellRequest = new EquipmentSellRequest();

                            equipmentSellRequest.equipIds = new System.Collections.Generic.List<ulong>() { requestResult.equipmentInfos[0].equipId };

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(equipmentSellRequest,
                                () =>
                                {

                                },
                                (error) =>
                                {

                                });
                        }

                        {
                            var equipmentEquipRequest = new EquipmentEquipRequest();

                            equipmentEquipRequest.equipId = requestResult.equipmentInfos[1].equipId;
                            equipmentEquipRequest.monsterCardId = requestResult.monsterCardInfos[0].cardId;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(equipmentEquipRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }

                        {
                            var equipmentSlotAddRequest = new EquipmentSlotAddRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(equipmentSlotAddRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {

                                });
                        }

                        //tutorial
                        {
                            {
                                var tutorialStartRequest = new TutorialStartRequest();

                                tutorialStartRequest.tutorialId = 1;

                                TMonoSingleton<NetworkManager>.Instance.RequestMessage<TutorialStartRequest, TutorialStartResult>(tutorialStartRequest,
                                    (tutorialStartResult) =>
                                    {
                                    },
                                    (error) =>
                                    {

                                    });
                            }

                            {
                                var tutorialClearRequest = new TutorialClearRequest();

                                tutorialClearRequest.tutorialId = 1;

                                TMonoSingleton<NetworkManager>.Instance.RequestMessage(tutorialClearRequest,
                                    () =>
                                    {
                                    },
                                    (error) =>
                                    {

                                    });
                            }
                        }

                        //characterUnlock
                        {

                            var characterUnlockRequest = new CharacterUnlockRequest();

                            characterUnlockRequest.dataId = 1;
                            characterUnlockRequest.isFirst = true;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<CharacterUnlockRequest, CharacterUnlockResult>(characterUnlockRequest,
                                (characterUnlockResult) =>
                                {
                                    //characterChange

                                    var characterChangeRequest = new CharacterChangeRequest();

                                    characterChangeRequest.characterId = characterUnlockResult.characterInfo.characterId;
                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<CharacterChangeRequest, CharacterChangeResult>(characterChangeRequest,
                                        (characterChangeResult) =>
                                        {

                                        },
                                        (error) =>
                                        {

                                        });
                                    
                                },
                                (error) =>
                                {
                                
                                });
                        }

                        //explore
                        {
                            var exploreDataRequest = new ExploreDataRequestMessage();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<ExploreDataRequestMessage, ExploreDataResultMessage>(exploreDataRequest,
                                (exploreDataResult) =>
                                {
                                    var exploreStartRequestMessage = new ExploreStartRequestMessage();

                                    exploreStartRequestMessage.exploreId = exploreDataResult.exploreList[0].exploreId;
                                    exploreStartRequestMessage.member1 = requestResult.monsterCardInfos[0].cardId;
                                    exploreStartRequestMessage.member2 = requestResult.monsterCardInfos[1].cardId;

                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<ExploreStartRequestMessage, ExploreStartResultMessage>(exploreStartRequestMessage,
                                        (exploreStartResult) =>
                                        {
                                        },
                                        (error) =>
                                        {
                                        });

                                    var exploreFinishRequestMessage = new ExploreFinishRequestMessage();

                                    exploreFinishRequestMessage.exploreId = exploreDataResult.exploreList[0].exploreId;

                                    TMonoSingleton<NetworkManager>.Instance.RequestMessage<ExploreFinishRequestMessage, ExploreFinishResultMessage>(exploreFinishRequestMessage,
                                        (exploreFinishResult) =>
                                        {
                                        },
                                        (error) =>
                                        {
                                        });
                                },
                                (error) =>
                                {
                                
                                });
                        }

                        //playerData
                        {
                            var playerDataRequest = new PlayerDataRequest();

                            playerDataRequest.playerList = new System.Collections.Generic.List<ulong>();
                            playerDataRequest.playerList.Add(1);

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<PlayerDataRequest, PlayerDataResult>(playerDataRequest,
                                (playerDataResult) =>
                                {
                                },
                                (error) =>
                                {
                                
                                });
                        }

                        //friend
                        {
                            var friendSearchRequest = new FriendSearchRequest();

                            friendSearchRequest.nickname = "홍길동";

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<FriendSearchRequest, FriendSearchResult>(friendSearchRequest,
                                (friendSearchResult) =>
                                {
                                },
                                (error) =>
                                {
                                
                                });

                            var friendRequestRequest = new FriendRequestRequest();

                            friendRequestRequest.friendUid = 1698;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(friendRequestRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {
                                
                                });

                            var friendAcceptRequest = new FriendAcceptRequest();

                            friendAcceptRequest.friendUid = 1698;
                            friendAcceptRequest.accept = true;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(friendAcceptRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {
                                });

                            var friendSendPointRequest = new FriendSendPointRequest();

                            friendSendPointRequest.friendUid = 1698;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(friendSendPointRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {
                                });

                            var friendDeleteRequest = new FriendDeleteRequest();

                            friendDeleteRequest.friendUid = 1698;

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage(friendDeleteRequest,
                                () =>
                                {
                                },
                                (error) =>
                                {
                                });
                        }

                        //post
                        {
                            var postBoxDataRequest = new PostBoxDataRequest();

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<PostBoxDataRequest, PostBoxDataResult>(postBoxDataRequest,
                                (postBoxDataResult) =>
                                {
                                },
                                (error) =>
                                {
                                });

                            var postBoxReceiveRequest = new PostBoxReceiveRequest();

                            postBoxReceiveRequest.posts = new System.Collections.Generic.List<ulong>() { requestResult.postInfos[0].postId};

                            TMonoSingleton<NetworkManager>.Instance.RequestMessage<PostBoxReceiveRequest, PostBoxReceiveResult>(postBoxReceiveRequest,
                                (postBoxReceiveResult) =>
                                {
                                },
                                (error) =>
                                {
                                });
                        }
                        
                    },
                    (error) =>
                    {

                    });
            }
        };
        TMonoSingleton<PlatformManager>.Instance.OnLoginFailedEvent += (error) =>
        {
        };
        
        TMonoSingleton<PlatformManager>.Instance.Join(nickname,
            PlatformManager.GenerateDCPlatformData(nickname));
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
#endif
