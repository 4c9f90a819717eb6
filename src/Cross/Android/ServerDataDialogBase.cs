/*
 * Shows server-defined dialogs. LoadData fetches the dialog list through WebService and caches it
 * statically for all instances; ActiveDialogDto picks the first entry for this DialogId that
 * passes JudgeDialogIfType; SetDialog then builds a Japanese or English AlertDialog.Paramater from
 * it. ShowDialog checks the entry's active flag, date window, country type and a per-ID display
 * counter in PlayerPrefs before calling the subclass hook and, if UseAlertDialog is true,
 * AlertDialog.Show. Each built dialog is stored under a new GUID that its buttons carry as their
 * value, so the Left, Center and Right listeners can find the entry again and run its URL or quit
 * action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Cross.WebService;

namespace Cross.Android
{
    /// <summary>
    /// ダイアログ表示
    /// サーバーから取得したダイアログ情報をゲーム内に表示する
    /// </summary>
    public abstract class ServerDataDialogBase : MonoBehaviour
    {
        /// <summary>
        /// The PlayerPrefs key of this dialog ID's show count, so each dialog counts on its own.
        /// </summary>
        string CountTypeKey { get { return "Cross.ServerDataDialogBase.CountTypeKey" + (int)DialogId; } }

        #region FiledValue
        [SerializeField]
        DialogId dialogId;

        /// <summary>
        /// OnEnableで処理
        /// </summary>
        [SerializeField]
        protected bool onEnable;

        /// <summary>
        /// OnClickで処理
        /// </summary>
        [SerializeField]
        protected bool onClick;

        /// <summary>
        /// Maps each GUID string handed out by SetDialog to the entry it was built from; entries
        /// are only ever added.
        /// </summary>
        List<KeyValue> _keyValue = new List<KeyValue>();
        #endregion

        /// <summary>
        /// Subclasses return false to run only the ShowDialog hook and present the data themselves
        /// instead of through the native alert.
        /// </summary>
        public virtual bool UseAlertDialog { get { return true; } }

        /// <summary>
        /// 最後に生成された情報
        /// </summary>
        public static AlertDialog.Paramater Dialog { get; private set; }
        /// <summary>
        /// Static, so the fetched list is shared by every instance and no further request is made
        /// once a load has succeeded; it stays null until the service callback runs.
        /// </summary>
        public static DialogJsonObject DialogJsonObject { get; private set; }
        /// <summary>
        /// Set in SetDialog to the last entry built for this instance, before the callback runs.
        /// </summary>
        protected DialogJsonObject.DialogDto LastDialogDto { get; private set; }

        public DialogId DialogId { get { return dialogId; } }

        /// <summary>
        /// ダイアログに表示するjsonの１件
        /// </summary>
        public virtual DialogJsonObject.DialogDto ActiveDialogDto
        {
            get
            {
                // 取得したダイアログ情報を取得する
                List<DialogJsonObject.DialogDto> list = GetGroupByDialogDto();
                // The list is null when nothing is loaded yet, so the property also returns null
                // before the first load finishes.
                if (list == null || list.Count == 0)
                    return null;

                // IDでグルーピングしてるのでループで表示条件を最初に満たしたものだけを返す
                for (int i = 0, len = list.Count; i < len; i++)
                {
                    if (list[i] == null)
                        continue;

                    // ダイアログ表示の条件を満たすか
                    if (JudgeDialogIfType(list[i]))
                        return list[i];
                }

                return null;
            }
        }

        /// <summary>
        /// 一度のダイアログ表示で各端末条件に関わらず表示されるように条件判定するのは１件だけなので
        /// JSONから取得したダイアログ情報updateはIDでグルーピングだけしておく
        /// </summary>
        /// <returns></returns>
        public List<DialogJsonObject.DialogDto> GetGroupByDialogDto()
        {
            return GetGroupByDialogDto(this.DialogId);
        }

        /// <summary>
        /// Returns null when no data is loaded, but an empty list when data exists without this id;
        /// entries with a null id never match.
        /// </summary>
        public virtual List<DialogJsonObject.DialogDto> GetGroupByDialogDto(DialogId dialogId)
        {
            // ダイアログ情報が無かったら
            if (DialogJsonObject == null || DialogJsonObject.list == null || DialogJsonObject.list.Length == 0)
                return null;

            List<DialogJsonObject.DialogDto> list = new List<DialogJsonObject.DialogDto>();

            for (int i = 0, len = DialogJsonObject.list.Length; i < len; i++)
            {
                DialogJsonObject.DialogDto dialogDto = DialogJsonObject.list[i];
                if (dialogDto == null || dialogDto.id == null || dialogDto.id != (int)dialogId)
                    continue;

                list.Add(dialogDto);
            }

            return list;
        }

        /// <summary>
        /// 一応indexでダイアログ情報を取得するメソッドも残しておく
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected DialogJsonObject.DialogDto GetDialogDto(int index)
        {
            // Returns null when the index is at or past the end of the loaded list.
            if (DialogJsonObject == null || DialogJsonObject.list == null || DialogJsonObject.list.Length <= index)
                return null;
            return DialogJsonObject.list[index];
        }

        protected virtual void OnEnable()
        {
            // 表示を行向か
            if (this.onEnable)
            {
                // ダイアログ表示
                ShowDialog();
            }
            else
            {
                // データ読み込みのみ実行しておく（ダイアログ休眠時間をちょっとは防止出来る?
                LoadData(null);
            }
        }

        /// <summary>
        /// Buttonを押して表示を行うか
        /// Buttonにこのクラスをアタッチして使う場合に利用
        /// Buttonプロジェクトが別物の場合など
        /// </summary>
        public virtual void OnClick()
        {
            if (this.onClick)
            {
                // ダイアログ表示
                ShowDialog();
            }
        }

        /// <summary>
        /// ダイアログ情報を取得して条件に会えばダイアログ表示する<<可能性
        /// </summary>
        public virtual void ShowDialog()
        {
            ShowDialog(this.DialogId);
        }

        void ShowDialog(DialogId dialogId)
        {
            // SetDialog calls this back once data is loaded and an entry was chosen, and the rules
            // below are re-evaluated on every request. A dialog passes only when active is 1, now
            // lies within startDatetime and endDatetime inclusive, and the country rule holds:
            // countryType 1 is shown only on Japanese devices, 2 only on others, any other value
            // on both. The stored counter must also not be -2.
            SetDialog(dialogId, (_dialogId, _paramater, _dialogDto) =>
            {
                // データ取得途中はダイアログが生成されていないのでreturn
                if (_dialogDto == null)
                    return;

                // 現在日時
                DateTime now = DateTime.Now;

                // カウント情報
                // default値は,"サーバーに登録されているcountType"使用する
                int countTypeDefault = _dialogDto.countType != null ? _dialogDto.countType.Value : 0;

                // PlayerPrefsからcountTypeを読み込む
                int countType = PlayerPrefs.GetInt(CountTypeKey, countTypeDefault);

                // 表示条件
                bool japanese = Utility.Japanese;

                // 表示判定Flag
                bool flag = _dialogDto.active == 1
                    // 現在日時が表示期間内か
                    && (_dialogDto.startDatetime <= now && now <= _dialogDto.endDatetime)
                    // ダイアログ情報の日本語・海外
                    && !(!japanese && _dialogDto.countryType == 1)
                    && !(japanese && _dialogDto.countryType == 2)
                    // カウントを消化していないか
                    && (countType != -2 && _paramater != null);

                // NGだったら
                if (!flag)
                    return;

                // CountType表示制御
                // ０の場合はカウント制御無し
                if (countTypeDefault == 0)
                {
                    // A server countType of 0 means unlimited showings; the stored value is reset
                    // to 0, so a leftover positive count no longer applies.
                    countType = countTypeDefault;
                    PlayerPrefs.SetInt(CountTypeKey, countType);
                    PlayerPrefs.Save();
                }
                else if (countType > 0)
                {
                    // A positive count is the number of showings left. With countType 3 from the
                    // server and nothing stored, the first showing stores 2, the second 1, and the
                    // third reaches 0 and stores -2; the fourth request then fails the -2 check. A
                    // stored value that is neither positive nor -2 lets the dialog show without
                    // changing it.
                    countType--;

                    // カウントが消化出来たら
                    // 表示しないのを記録しておく
                    if (countType == 0)
                    {
                        // GS3_CommonDialog　1-1で非表示
                        countType = -2;
                    }
                    // Saved before the dialog appears, so the showing is counted even if the user
                    // never presses a button.
                    PlayerPrefs.SetInt(CountTypeKey, countType);
                    PlayerPrefs.Save();
                }

                // The hook runs before the native alert is requested, and subclasses receive the
                // same parameter set and entry that AlertDialog.Show uses.
                ShowDialog(_dialogId, _paramater, _dialogDto);

                // ダイアログ表示
                if (UseAlertDialog)
                    AlertDialog.Show(_paramater);
            });
        }

        /// <summary>
        /// 継承先で各表示処理を記述する
        /// </summary>
        /// <param name="paramater"></param>
        protected virtual void ShowDialog(DialogId dialogId, AlertDialog.Paramater paramater, DialogJsonObject.DialogDto dialogDto) { }

        /// <summary>
        /// Androidに渡すためのData構造体を生成する
        /// </summary>
        /// <param name="result"></param>
        public virtual void SetDialog(DialogId dialogId, Action<DialogId, AlertDialog.Paramater, DialogJsonObject.DialogDto> result)
        {
            // 通信が完了しているなら実行するコルーチンは呼ばれない
            LoadData(jo =>
            {
                // ダイアログ情報を取得する
                // 一度のダイアログ表示で各端末条件に関わらず表示されるように条件判定するのは１件だけなので
                // JSONから取得したダイアログ情報updateはIDでグルーピングだけしておく
                // IDごとのグループには共通のbuttonListのテキストが含まれている
                DialogJsonObject.DialogDto dialogDto = ActiveDialogDto;
                // 表示出来るダイアログ情報が無ければ
                if (dialogDto == null)
                    return;
                // Overwritten on every load callback, even when the later display checks in
                // ShowDialog reject the dialog.
                LastDialogDto = dialogDto;

                // A fresh GUID for each build lets button presses from this dialog find this exact
                // entry later, even if ActiveDialogDto would now pick another.
                Guid guid = Guid.NewGuid();
                string id = guid.ToString();
                _keyValue.Add(new KeyValue(id, dialogDto));

                if (Utility.Japanese)
                {
                    // Icon 0 is passed as the R.drawable value. A button is omitted only when its
                    // active field is explicitly 0, so a null active still shows it. Each button
                    // targets this GameObject, names one of the private listener methods below and
                    // carries the GUID string as its value.
                    Dialog = new AlertDialog.Paramater(0
                        , dialogDto.title
                        , dialogDto.message
                        , dialogDto.leftActive != null && dialogDto.leftActive == 0 ? null : new AlertDialog.Paramater.Button(dialogDto.leftText, gameObject, "LeftButtonListner", id)
                        , dialogDto.centerActive != null && dialogDto.centerActive == 0 ? null : new AlertDialog.Paramater.Button(dialogDto.centerText, gameObject, "CenterButtonListner", id)
                        , dialogDto.rightActive != null && dialogDto.rightActive == 0 ? null : new AlertDialog.Paramater.Button(dialogDto.rightText, gameObject, "RightButtonListner", id)
                                                                                    );
                }
                else
                {
                    // Same layout as the Japanese branch, using the En fields.
                    Dialog = new AlertDialog.Paramater(0
                                                            , dialogDto.titleEn
                                                            , dialogDto.messageEn
                                                            , dialogDto.leftActive != null && dialogDto.leftActive == 0 ? null : new AlertDialog.Paramater.Button(dialogDto.leftTextEn, gameObject, "LeftButtonListner", id)
                                                            , dialogDto.centerActive != null && dialogDto.centerActive == 0 ? null : new AlertDialog.Paramater.Button(dialogDto.centerTextEn, gameObject, "CenterButtonListner", id)
                                                            , dialogDto.rightActive != null && dialogDto.rightActive == 0 ? null : new AlertDialog.Paramater.Button(dialogDto.rightTextEn, gameObject, "RightButtonListner", id)
                                                                                                        );
                }

                // Receives the static Dialog, which this build has just replaced, so the callback
                // sees the parameter set for this entry.
                if (result != null)
                    result(dialogId, Dialog, dialogDto);
            });
        }

        /// <summary>
        /// 共通処理部品
        /// </summary>
        /// <param name="result"></param>
        public static void LoadData(Action<DialogJsonObject> result)
        {
            // 通信未処理であれば
            if (DialogJsonObject == null)
            {
                // The loaded object is stored before result runs, so the callback and later
                // LoadData calls see the same cached value. A null result leaves the cache empty,
                // so the next call requests again.
                Action<DialogJsonObject> action = jo =>
                {
                    DialogJsonObject = jo;

                    if (result != null)
                        result(DialogJsonObject);

                    // ダイアログ情報が無い
                    if (DialogJsonObject == null)
                        return;
                };
                // Each call made while nothing is cached starts its own request through
                // WebService.Service.LoadDialog.
                WebService.Service.LoadDialog(action);
            }
            else
            {
                if (result != null)
                    result(DialogJsonObject);
            }
        }

        /// <summary>
        /// ダイアログの左側ボタン押下
        /// </summary>
        /// <param name="id"></param>
        void LeftButtonListner(string id)
        {
            // The id is the GUID from the button's value; an id with no stored entry does nothing.
            CallButtonMethod(id, OnLeftButton);
        }

        void CenterButtonListner(string id)
        {
            CallButtonMethod(id, OnCenterButton);
        }

        void RightButtonListner(string id)
        {
            CallButtonMethod(id, OnRightButton);
        }

        /// <summary>
        /// 各ボタンのCallback
        /// </summary>
        public virtual void OnLeftButton()
        {
            // Unlike the listener path, the public overloads use the entry ActiveDialogDto picks
            // now, not the one the dialog was built from.
            OnLeftButton(this.ActiveDialogDto);
        }

        protected virtual void OnLeftButton(DialogJsonObject.DialogDto dialogDto)
        {
            // バグってるので初期値に戻してあげる
            if (PlayerPrefs.GetInt(CountTypeKey) == -1)
            {
                // A stored counter of -1 is rewritten as -2, which makes the display check in
                // ShowDialog reject this dialog from then on.
                PlayerPrefs.SetInt(CountTypeKey, -2);
                PlayerPrefs.Save();
            }

            if (dialogDto == null)
                return;
            OnCommonButton(dialogDto.leftType, dialogDto.leftInt, dialogDto.leftString);
        }

        public virtual void OnCenterButton()
        {
            OnCenterButton(this.ActiveDialogDto);
        }

        protected virtual void OnCenterButton(DialogJsonObject.DialogDto dialogDto)
        {
            if (dialogDto == null)
                return;
            OnCommonButton(dialogDto.centerType, dialogDto.centerInt, dialogDto.centerString);
        }

        public virtual void OnRightButton()
        {
            OnRightButton(this.ActiveDialogDto);
        }

        protected virtual void OnRightButton(DialogJsonObject.DialogDto dialogDto)
        {
            if (dialogDto == null)
                return;
            OnCommonButton(dialogDto.rightType, dialogDto.rightInt, dialogDto.rightString);
        }

        /// <summary>
        /// 各ボタンの共通Callback
        /// </summary>
        /// <param name="buttonType"></param>
        /// <param name="_int"></param>
        /// <param name="_string"></param>
        void OnCommonButton(int? buttonType, int? _int, string _string)
        {
            // A null type maps to 0 (None) and a null integer to 0; the string is passed
            // unchanged.
            OnCommonButton((DialogButtonType)(buttonType != null ? buttonType.Value : 0)
                , _int != null ? _int.Value : 0
                , _string
                );
        }

        protected virtual void OnCommonButton(DialogButtonType buttonType, int _int, string _string)
        {
            //0：未処理	1：URLを開く（ブラウザを起動する）	2：アプリ終了
            switch (buttonType)
            {
                // Type values not listed here fall through the switch without any action.
                case DialogButtonType.None:
                    break;

                case DialogButtonType.Url:
                    // The entry's string field supplies the URL.
                    Application.OpenURL(_string);
                    break;

                case DialogButtonType.ApplicationQuit:
                    Application.Quit();
                    break;
            }
        }

        void CallButtonMethod(string id, Action<DialogJsonObject.DialogDto> listner)
        {
            if (listner == null)
                return;

            KeyValue keyValue;
            // 抽出に成功したら
            if (GetKeyValue(id, out keyValue))
                listner(keyValue.DialogDto);
        }

        bool GetKeyValue(string id, out KeyValue keyValue)
        {
            // 検索
            for (int i = 0, len = _keyValue.Count; i < len; i++)
            {
                KeyValue t = _keyValue[i];
                // Linear search in insertion order; the first entry with an equal id wins.
                if (t.Id == id)
                {
                    keyValue = _keyValue[i];
                    return true;
                }
            }

            // 失敗
            keyValue = new KeyValue();
            // On failure, keyValue is a default struct with a null Id and a null DialogDto.
            return false;
        }

        public bool JudgeDialogIfType(DialogJsonObject.DialogDto dialogDto)
        {
            if (dialogDto == null)
                return false;
            return JudgeDialogIfType(dialogDto.ifType, dialogDto.ifValue, dialogDto.interval, dialogDto.incentiveType, dialogDto.incentiveValue);
        }

        public bool JudgeDialogIfType(int? ifType, int? ifValue, int? interval, int? incentiveType, int? incentiveValue)
        {
            // 無条件ならtrue
            if (ifType == null)
                return true;

            // With an ifType present, each null value field becomes 0 before the enum overload
            // runs.
            return JudgeDialogIfType((DialogIfType)(ifType != null ? ifType.Value : 0)
                , ifValue != null ? ifValue.Value : 0
                , interval != null ? interval.Value : 0
                , (DialogIncentiveType)(incentiveType != null ? incentiveType.Value : 0)
                , incentiveValue != null ? incentiveValue.Value : 0
                );
        }

        public virtual bool JudgeDialogIfType(DialogIfType ifType, int ifValue, int interval, DialogIncentiveType incentiveType, int incentiveValue)
        {
            switch (ifType)
            {
                case DialogIfType.VersionUp:
                    // For VersionUp, the dialog qualifies only while Utility.VersionCode is below
                    // ifValue; for example, ifValue 12 passes on version 11 but not on 12. Every
                    // other condition type passes.
                    return Utility.VersionCode < ifValue;
            }

            return true;
        }

        /// <summary>
        /// Pairs a GUID string with the entry a dialog was built from. The chained this()
        /// initializes the auto-property backing fields before they are assigned, as a struct
        /// constructor requires.
        /// </summary>
        public struct KeyValue
        {
            public KeyValue(string id, DialogJsonObject.DialogDto dialogDto)
                : this()
            {
                this.Id = id;
                this.DialogDto = dialogDto;
            }

            public string Id { get; private set; }
            public DialogJsonObject.DialogDto DialogDto { get; private set; }
        }
    }
}
