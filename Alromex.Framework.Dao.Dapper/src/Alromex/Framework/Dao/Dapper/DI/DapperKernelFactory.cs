/*
 * Sets up a SimpleInjector container that maps DAO interfaces to their Dapper-backed
 * implementations, then hands out resolved instances through a proxy helper. The constructor
 * either adopts a caller's container or creates its own, and registers everything at once through
 * Bootstrap, so all registrations exist before any GetInstance call. GetInstance resolves from
 * that same container and passes the object to GlobalUtil.CreateProxyObject, so callers get what
 * that helper returns rather than the raw implementation. The Container property exposes the
 * container for further registrations or direct resolution.
 */
using SimpleInjector;

using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Dao.Dapper.Repository;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.DI
{
	#region 클래스명 DapperKernelFactory
	/// <summary>
	/// 클래스명 DapperKernelFactory
	/// </summary>
	/// <remarks>
	/// 작성일 : 2018-07-19 <br />
	/// 설 명 : 의존성 주입자 구현 <br />
	/// </remarks>
	public class DapperKernelFactory : IInjectable
	{
		#region 생성자(Constructor) : DapperKernelFactory()
		/// <summary>
		/// 생성자, 클래스명 : DapperKernelFactory
		/// </summary>
		/// <remarks>
		/// 작성일 : 2018-07-19 <br />
		/// 설 명 : DapperKernelFactory을 새로 생성한다. <br />
		/// </remarks>
		public DapperKernelFactory()
			: this(null)
		{

		}
		#endregion

		#region 생성자(Constructor) : DapperKernelFactory(SimpleInjector.Container container)
		/// <summary>
		/// 생성자, 클래스명 : DapperKernelFactory
		/// </summary>
		/// <remarks>
		/// 작성일 : 2018-07-19 <br />
		/// 설 명 : DapperKernelFactory을 새로 생성한다. <br />
		/// </remarks>
		public DapperKernelFactory(Container container)
		{
			// The parameterless constructor chains here with null, which makes the factory create
			// and own a fresh container instead of sharing one.
			Container = container ?? new Container();

			// Registration has to happen before the first resolve, because SimpleInjector locks a
			// container once it resolves an instance. A supplied container that was already used
			// for resolving, or that already holds any of these service types, makes this call
			// throw during construction.
			Bootstrap(Container);
		}
		#endregion

		#region 프로퍼티 : SimpleInjector.Container Container { get; }
		/// <summary>
		/// 프로퍼티  Container
		/// </summary>
		/// <remarks>
		/// 작성일 : 2018-07-19 <br />
		/// 설 명 : SimpleInjector.Container <br />
		/// </remarks>
		public Container Container { get; }
		#endregion

		#region 함수명 Bootstrap
		/// <summary>
		/// 함수명 Bootstrap
		/// </summary>
		/// <remarks>
		/// 작성일 : 2018-07-19 <br />
		/// </remarks>
		public void Bootstrap(Container container)
		{
			// Only a direct caller can hit this guard, since the constructor always passes a
			// non-null container; a null argument registers nothing and returns without an error.
			if (container == null)
				return;

			// Each pair uses SimpleInjector's default transient lifestyle, so every resolve builds
			// a new DAO object. SimpleInjector rejects a second registration of the same service
			// by default, so calling this public method again on the same container throws.
			container.Register<IActingScoreDao, ActingScoreDao>();
			container.Register<IAdmDao, AdmDao>();
			container.Register<IAssentPInfoDao, AssentPInfoDao>();
			container.Register<IBaseCodeDao, BaseCodeDao>();
			container.Register<ICardSnpTmpDao, CardSnpTmpDao>();
			container.Register<ICardSunabDao, CardSunabDao>();
			container.Register<IChartReviewDao, ChartReviewDao>();
			container.Register<ICheckupConsentDao, CheckupConsentDao>();
			container.Register<ICheckupConsentSampleDao, CheckupConsentSampleDao>();
			container.Register<IDisDao, DisDao>();
			container.Register<IDiscountLibDao, DiscountLibDao>();
			container.Register<IDiseaCodeDao, DiseaCodeDao>();
			container.Register<IDiseaLibDao, DiseaLibDao>();
			container.Register<IDiseaLibSubDao, DiseaLibSubDao>();
			container.Register<IExamCodeDao, ExamCodeDao>();
			container.Register<IExamCodeWithActingScoreDao, ExamCodeWithActingScoreDao>();
			container.Register<IFamilyDao, FamilyDao>();
			container.Register<IFamTempDao, FamTempDao>();
			container.Register<IFOptionDao, FOptionDao>();
			container.Register<IHolidayDao, HolidayDao>();
			container.Register<IHosInfoDao, HosInfoDao>();
			container.Register<IInDateDao, InDateDao>();
			container.Register<IJsDao, JsDao>();
			container.Register<IMethodCodeDao, MethodCodeDao>();
			container.Register<IMukkeumMainDao, MukkeumMainDao>();
			container.Register<IMukkeumSubDao, MukkeumSubDao>();
			container.Register<IMukkeumTypeDao, MukkeumTypeDao>();
			container.Register<IOutpatientDao, OutpatientDao>();
			container.Register<IPatient1Dao, Patient1Dao>();
			container.Register<IPatientDao, PatientDao>();
			container.Register<IPatientHistoryDao, PatientHistoryDao>();
			container.Register<IPatientStatusDao, PatientStatusDao>();
			container.Register<IPcInfoDao, PcInfoDao>();
			container.Register<IPILogAccessDao, PILogAccessDao>();
			container.Register<IRateDao, RateDao>();
			container.Register<IRecordingHistoryDao, RecordingHistoryDao>();
			container.Register<ISpecificSymbolDao, SpecificSymbolDao>();
			container.Register<ISugaCodeDao, SugaCodeDao>();
			container.Register<ISugaCodeWithActingScoreDao, SugaCodeWithActingScoreDao>();
			container.Register<ISugaLibDao, SugaLibDao>();
			container.Register<ISutakCodeDao, SutakCodeDao>();
			container.Register<ISymptomCodeDao, SymptomCodeDao>();
			container.Register<ISysTableDao, SysTableDao>();
			container.Register<ITrcmCodeDao, TrcmCodeDao>();
			container.Register<ITrDao, TrDao>();
			container.Register<ITrEtcDao, TrEtcDao>();
			container.Register<ITSunabDao, TSunabDao>();
			container.Register<IUserInfoDao, UserInfoDao>();
			container.Register<IVitalDao, VitalDao>();
			container.Register<IVitalNameDao, VitalNameDao>();
			container.Register<IVtgDao, VtgDao>();
			container.Register<IVtGroupDao, VtGroupDao>();
			// These two service types lack the Dao suffix on the interface while the
			// implementations keep it, so callers must resolve them by these exact names, for
			// example GetInstance<IObVital>().
			container.Register<IObVital, ObVitalDao>();
			container.Register<IObVitalName, ObVitalNameDao>();
			container.Register<ICheckupDao, CheckupDao>();
			container.Register<ICheckupQuestionnaireDao, CheckupQuestionnaireDao>();
			container.Register<ICheckupResultDao, CheckupResultDao>();
			container.Register<ISchedDao, SchedDao>();
			container.Register<IReservationGubunInfoDao, ReservationGubunInfoDao>();
			container.Register<IReservationSpaceDao, ReservationSpaceDao>();
			container.Register<IRouteDao, RouteDao>();
			container.Register<IRouteEtcDao, RouteEtcDao>();
			container.Register<IPatientConsultMemoDao, PatientConsultMemoDao>();
			container.Register<IPenChartDocumentDao, PenChartDocumentDao>();
			container.Register<IPenChartDeviceDao, PenChartDeviceDao>();
			container.Register<IModuleSettingDao, ModuleSettingDao>();
			container.Register<IPenChartSampleDocDao, PenChartSampleDocDao>();
			container.Register<IPenChartStickerCategoryDao, PenChartStickerCategoryDao>();
			container.Register<IPenChartStickerDao, PenChartStickerDao>();
			container.Register<IPenChartFavoriteSampleDocDao, PenChartFavoriteSampleDocDao>();
			container.Register<IPenChartImageDao, PenChartImageDao>();
			container.Register<ICpProcedureDao, CpProcedureDao>();
			container.Register<ICpConsultDao, CpConsultDao>();
			container.Register<IBillDao, BillDao>();
			container.Register<IPaymentCompletedDao, PaymentCompletedDao>();
			container.Register<IPaymentWaitingDao, PaymentWaitingDao>();
			container.Register<IUserSettingDao, UserSettingDao>();
			container.Register<IDdocDocRsvDao, DdocDocRsvDao>();
			container.Register<IDdocDocReceiptDao, DdocDocReceiptDao>();
			container.Register<IConsentWaitingListDao, ConsentWaitingListDao>();
			container.Register<IUBEDocumentDao, UBEDocumentDao>();
			container.Register<IReservationGubunDao, ReservationGubunDao>();
			// A new DAO is only resolvable through this factory once a line like these is added.
			// Resolving an interface with no registration makes SimpleInjector throw an
			// ActivationException.
			container.Register<IWaitStatusCodeDao, WaitStatusCodeDao>();
		}
		#endregion

		#region 함수명 GetInstance<T> where T : class
		/// <summary>
		/// 함수명 GetInstance
		/// </summary>
		/// <remarks>
		/// 작성일 : 2018-07-19 <br />
		/// 설 명 : ProxyObject  <br />
		/// </remarks>
		public T GetInstance<T>() where T : class
		{
			// The container lookup runs first, so a missing registration throws before the proxy
			// helper is reached. The class constraint limits T to reference types, as
			// SimpleInjector's generic GetInstance also requires. The caller receives whatever
			// CreateProxyObject returns for the resolved instance.
			return Common.Global.Util.GlobalUtil.CreateProxyObject<T>(Container.GetInstance<T>());
		}
		#endregion
	}
	#endregion
}
