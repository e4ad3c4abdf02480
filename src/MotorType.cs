/// <summary>
/// The motors, in the order of their ids (0-14).
/// </summary>
public enum MotorType
{
	HaoJue,
	LiFan,
	ChuanQi,
	LinMu,
	YAMAHA,
	BenTian,
	HaLei,
	BaoMa,
	DaoQi,
	FaLaLi,
	ChuangZhanJi,
	DuKaBin,
	ChaoNeng,
	BianFuZhanChe,
	Lutesi
}
