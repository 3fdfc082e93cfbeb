using System.Collections.Generic;

namespace ValidatorsTest
{
    using System.ComponentModel;

    /// <summary>
    /// Базовый класс для валидаторов
    /// </summary>
    public abstract class AbstractValidator : Component, IValidator
    {
        /// <summary>
        /// Контроллер, ассоциированный с валидатором
        /// </summary>
        private ValidatorController validatorController;

        /// <summary>
        /// Устанавливает, валидны ли данные для конрола при их текущих значениях
        /// </summary>
        /// <returns></returns>
        public abstract bool IsValid();

        /// <summary>
        /// Выделяет на экране контрол, который имеет невалидные данные
        /// </summary>
        public abstract void SelectInvalid();

        public ValidatorController ValidatorController
        {
            get
            {
                return validatorController;
            }
            set
            {
                // The old controller is left before the new one is set, so this validator is
                // registered with at most one controller at a time.
                if (validatorController != null)
                {
                    validatorController.Remove( this );
                }

                validatorController = value;

                // A null value only detaches. Assigning the same controller again removes this
                // validator and then adds it back.
                if (validatorController != null)
                {
                    validatorController.Add( this );
                }
            }
        }
    }
}
