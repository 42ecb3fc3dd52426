public static class Emojis {

	/// <summary>
	/// Members get implicit ints from 0 in this order, so inserting one shifts the int values of
	/// those after it.
	/// </summary>
	public enum EmojiType {
		aubergine,
		balloon,
		beating_heart,
		broken_heart,
		candy,
		cat,
		cat_face,
		clock_face_onethirty,
		confetti_ball,
		crying_cat_face,
		doughnut,
		dress,
		electric_light_bulb,
		face_savouring_delicious_food,
		face_throwing_a_kiss,
		fireworks,
		fork_and_knife,
		grinning_cat_face_with_smiling_eyes,
		grinning_face_with_smiling_eyes,
		growing_heart,
		heart_decoration,
		heart_with_ribbon,
		highheeled_shoe,
		hospital,
		hundred_points_symbol,
		kiss_mark,
		last_quarter_moon_with_face,
		lipstick,
		lollipop,
		money_bag,
		nail_polish,
		party_popper,
		paw_prints,
		pencil,
		person_frowning,
		person_raising_both_hands_in_celebration,
		person_with_pouting_face,
		revolving_hearts,
		ribbon,
		ring,
		sleeping_symbol,
		sleepy_face,
		smiling_cat_face_with_heartshaped_eyes,
		smiling_cat_face_with_open_mouth,
		sparkling_heart,
		strawberry,
		sun_with_face,
		sunrise,
		thumbs_up_sign,
		toilet,
		two_hearts,
		unamused_face,
		victory_hand,
		video_game,
		water_closet,
		watermelon,
		weary_cat_face,
		weary_face,
		wrapped_present
	}

	/// <summary>
	/// Adding an enum member without a case here makes it return string.Empty.
	/// </summary>
	public static string VratiEmoji(EmojiType tip)
	{
		switch (tip) {
		case EmojiType.aubergine: return "\U0001F346";
		case EmojiType.balloon: return "\U0001F388";
		case EmojiType.beating_heart: return "\U0001F493";
		case EmojiType.broken_heart: return "\U0001F494";
		case EmojiType.candy: return "\U0001F36C";
		case EmojiType.cat: return "\U0001F408";
		case EmojiType.cat_face: return "\U0001F431";
		case EmojiType.clock_face_onethirty: return "\U0001F55C";
		case EmojiType.confetti_ball: return "\U0001F38A";
		case EmojiType.crying_cat_face: return "\U0001F63F";
		case EmojiType.doughnut: return "\U0001F369";
		case EmojiType.dress: return "\U0001F457";
		case EmojiType.electric_light_bulb: return "\U0001F4A1";
		case EmojiType.face_savouring_delicious_food: return "\U0001F60B";
		case EmojiType.face_throwing_a_kiss: return "\U0001F618";
		case EmojiType.fireworks: return "\U0001F386";
		case EmojiType.fork_and_knife: return "\U0001F374";
		case EmojiType.grinning_cat_face_with_smiling_eyes: return "\U0001F638";
		case EmojiType.grinning_face_with_smiling_eyes: return "\U0001F601";
		case EmojiType.growing_heart: return "\U0001F497";
		case EmojiType.heart_decoration: return "\U0001F49F";
		case EmojiType.heart_with_ribbon: return "\U0001F49D";
		case EmojiType.highheeled_shoe: return "\U0001F460";
		case EmojiType.hospital: return "\U0001F3E5";
		case EmojiType.hundred_points_symbol: return "\U0001F4AF";
		case EmojiType.kiss_mark: return "\U0001F48B";
		case EmojiType.last_quarter_moon_with_face: return "\U0001F31C";
		case EmojiType.lipstick: return "\U0001F484";
		case EmojiType.lollipop: return "\U0001F36D";
		case EmojiType.money_bag: return "\U0001F4B0";
		case EmojiType.nail_polish: return "\U0001F485";
		case EmojiType.party_popper: return "\U0001F389";
		case EmojiType.paw_prints: return "\U0001F43E";
		case EmojiType.pencil: return "\u270F\uFE0F";
		case EmojiType.person_frowning: return "\U0001F64D";
		case EmojiType.person_raising_both_hands_in_celebration: return "\U0001F64C";
		case EmojiType.person_with_pouting_face: return "\U0001F64E";
		case EmojiType.revolving_hearts: return "\U0001F49E";
		case EmojiType.ribbon: return "\U0001F380";
		case EmojiType.ring: return "\U0001F48D";
		case EmojiType.sleeping_symbol: return "\U0001F4A4";
		case EmojiType.sleepy_face: return "\U0001F62A";
		case EmojiType.smiling_cat_face_with_heartshaped_eyes: return "\U0001F63B";
		case EmojiType.smiling_cat_face_with_open_mouth: return "\U0001F63A";
		case EmojiType.sparkling_heart: return "\U0001F496";
		case EmojiType.strawberry: return "\U0001F353";
		case EmojiType.sun_with_face: return "\U0001F31E";
		case EmojiType.sunrise: return "\U0001F305";
		case EmojiType.thumbs_up_sign: return "\U0001F44D";
		case EmojiType.toilet: return "\U0001F6BD";
		case EmojiType.two_hearts: return "\U0001F495";
		case EmojiType.unamused_face: return "\U0001F612";
		case EmojiType.victory_hand: return "\u270C\uFE0F";
		case EmojiType.video_game: return "\U0001F3AE";
		case EmojiType.water_closet: return "\U0001F6BE";
		case EmojiType.watermelon: return "\U0001F349";
		case EmojiType.weary_cat_face: return "\U0001F640";
		case EmojiType.weary_face: return "\U0001F629";
		case EmojiType.wrapped_present: return "\U0001F381";
		}
		// Only reached for values that are not named members, e.g. (EmojiType)100.
		return string.Empty;
	}
}
