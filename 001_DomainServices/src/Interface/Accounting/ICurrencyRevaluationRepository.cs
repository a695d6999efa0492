/*
 * Currency revaluation in two calls: a preview list computed from a currency, a new rate and an
 * as-of date, then an execution call that takes its own DTO and returns a bool.
 */
using DomainServices.Dto.Accounting;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DomainServices.Interface.Accounting
{
    public interface ICurrencyRevaluationRepository
    {
        Task<List<CurrencyRevaluationPreviewDto>> GetRevaluationPreviewAsync(Guid currencyId, decimal newRate, DateTime asOfDate);
        Task<bool> ExecuteRevaluationAsync(RevaluationExecutionDto input);
    }
}
